/*
 * Builds each new row of the endless mode. When GameManager raises WUJINEvent and endless mode is
 * on, OnStart has CloneObj instantiate a random mix of items into list_Item: a ball, a diamond, a
 * prop, and boxes or triangles. OnStart then takes items off the end of that list and drops each
 * into a distinct random free column of row 12 in InitBall.instance.all_Item. The live ball count
 * sets the grade, which decides how many boxes and triangles appear, and it also sets the box hit
 * points. The counters circulationCount and circleProp carry over between rows to pace diamonds
 * and props.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EndLessMgr : MonoBehaviour
{
    private int m_Row = 18;
    private int m_Col = UtilPath.col;

    public BallGrade ballGrade = BallGrade.one;

    #region 创建球相关
    public bool isCanCloneBall = false; //是否能克隆生成球
    int circulationCount = 0;
    #endregion
    private bool isClonedDiamond = false;
    #region 创建道具相关
    private int circleProp = -1;//用于记录生成道具的循环次数
    #endregion
    public GameObject boxPrefabs;//箱子的预制体
    public GameObject[] triangleArray;//三角形的预制体
    public GameObject diamond;//钻石的预制体
    public GameObject[] propArray;//十字横、十字竖、舵道具预置体
    public GameObject[] ballArray;//蓝熊、白熊、红熊

    InitLevelData initLevelData;

    private int CurrentBallCount { get { return GameManager.Instance.ball_Count; } }//当前存活的球数量  
    
    public List<GameObject> list_Item = new List<GameObject>();//物品集合
    /// <summary>
    /// Column indices still free in the row being placed. It is refilled with 0..m_Col-1 in Start
    /// and after every row.
    /// </summary>
    public List<int> indexList = new List<int>();//随机位置集合
    
    /// <summary>
    /// 是否克隆一个球
    /// </summary>
    /// <returns></returns>
    bool CreateBall()
    {
        // Every grade except end allows a new ball, so each row gets a ball until the count
        // reaches 79 and SetBallGrade moves to end.
        switch (ballGrade)
        {
            case BallGrade.no:
                isCanCloneBall = true;
                break;
            case BallGrade.one:
                isCanCloneBall = true;
                break;
            case BallGrade.two:
                isCanCloneBall = true;
                break;
            case BallGrade.three:
                isCanCloneBall = true;
                break;
            case BallGrade.four:
                isCanCloneBall = true;
                break;
            case BallGrade.five:
                isCanCloneBall = true;
                break;
            case BallGrade.end:
                isCanCloneBall = false;
                break;
        }
        return isCanCloneBall;
    }

    /// <summary>
    /// 设置球的等级
    /// </summary>
    void SetBallGrade()
    {
        // Thresholds on the live ball count: 20 gives one, 21 gives two, 78 gives five, and 79 or
        // more gives end.
        if (CurrentBallCount <= 20)
        {
            ballGrade = BallGrade.one;
        }
        else if (CurrentBallCount <= 40)
        {
            ballGrade = BallGrade.two;
        }
        else if (CurrentBallCount <= 50)
        {
            ballGrade = BallGrade.three;
        }
        else if (CurrentBallCount <= 60)
        {
            ballGrade = BallGrade.four;
        }
        else if (CurrentBallCount < 79)
        {
            ballGrade = BallGrade.five;
        }
        else
        {
            ballGrade = BallGrade.end;
        }
    }

    /// <summary>
    /// 箱子血量
    /// </summary>
    int BoxHp {
        get
        {
            // Half the live ball count, rounded up: 7 balls gives (7+1)/2 = 4, and 8 balls also
            // gives 4.
            if (CurrentBallCount % 2 != 0)
            {
                return (CurrentBallCount + 1) / 2;
            }
            else
            {
                return CurrentBallCount / 2;
            }
        }
    }

    /// <summary>
    /// 产生钻石的方法
    /// </summary>
    void IsCanCloneDiamond(int count)
    {
        // Counts rows in a cycle of count. With count 5, rows 1 to 4 each get a diamond with
        // chance 1/4 until one appears. Row 5 gets one only if none appeared earlier, and then the
        // cycle resets, so each cycle yields exactly one diamond.
        circulationCount++;
        if (!isClonedDiamond &&  circulationCount == count)//当轮次等于预设节点值时立刻产生钻石
        {
            GameObject gameObject = Instantiate(diamond, Vector3.zero, Quaternion.identity);
            list_Item.Add(gameObject);
        }
        if (!isClonedDiamond && circulationCount < count && UnityEngine.Random.Range(1, 5) == 1)//当没有产生钻石且未达到节点值时，以1/4的概率产生钻石
        {
            GameObject gameObject = Instantiate(diamond, Vector3.zero, Quaternion.identity);
            list_Item.Add(gameObject);
            isClonedDiamond = true;
        }
        if (circulationCount >= count)//达到节点值时重置
        {
            circulationCount = 0;
            isClonedDiamond = false;
        }
    }

    /// <summary>
    /// 按概率判断能否生成道具
    /// </summary>
    /// <param name="rate"></param>
    /// <param name="rateTotal"></param>
    /// <returns></returns>
    bool JudgeRateProp(int rate, int rateTotal = 10)
    {
        // Integer Random.Range excludes the upper bound, so the roll is 1..rateTotal and the
        // chance is rate/rateTotal. Rate 7 gives 70%, and any rate of rateTotal or more always
        // passes.
        if (UnityEngine.Random.Range(1, rateTotal + 1) <= rate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 生成道具
    /// 循环次数超过2后，按(circleProp-2)/10的概率获得一个道具，获得后重新计数。
    /// </summary>
    void CloneProp()
    {
        // circleProp starts at -1, so the first chance comes on the fourth row. After a prop it
        // restarts at 0, and the next chance comes three rows later at 10%, rising 10% per row
        // until it is certain at circleProp 12.
        circleProp++;
        if (circleProp > 2)//概率随循环次数递增
        {
            if (JudgeRateProp(circleProp - 2))
            {
                int index = UnityEngine.Random.Range(0, 4);
                GameObject prop;
                prop = Instantiate(propArray[index], Vector3.zero, Quaternion.identity);
                list_Item.Add(prop);
                circleProp = 0;
            }
        }
    }

    /// <summary>
    /// 判断是否克隆方块
    /// </summary>
    bool isCanCloneBox => JudgeRateProp(7);

    void CloneBoxFunc(int row, int col)
    {
        _ = isCanCloneBox;
    }
    void Start()
    {
        // The table read here supplies monster_Dic, which OnStart indexes by the numeric prefix of
        // each item's name.
        initLevelData = new InitLevelData();
        initLevelData.ReadGeneralExcel(UtilPath.BALLGENERALTABLE);
        list_Item = new List<GameObject>();
        indexList = new List<int>();
        for (int i = 0; i < m_Col; i++)
        {
            indexList.Add(i);
        }
        // Rows are built only in response to this event. OnDestroy removes the handler so
        // GameManager stops calling a destroyed component.
        GameManager.Instance.WUJINEvent += OnStart;
    }

    void OnDestroy()
    {
        GameManager.Instance.WUJINEvent -= OnStart;
    }

    void OnStart()
    {
        if (!InitBall.instance.WUJIN)
        {
            return;
        }

        CloneObj();
        // Items are taken from the end of the list, so the count is read once before the loop
        // starts removing them. A row takes at most one item per free column.
        int length = Math.Min(list_Item.Count, indexList.Count);
        Debug.Log(length);
        for (int i = 0; i < length; i++)
        {
            if (list_Item.Count <= 0)
            {
                return;
            }
            //每次获取随机位置，并删除重复的值
            int tempIndex = UnityEngine.Random.Range(0, indexList.Count);
            int currIndex = indexList[tempIndex];
            indexList.Remove(currIndex);

            //获取位置坐标
            float x1 = -1.678f + (m_Col - currIndex) * 0.26f;
            float z1 = -6.175f + (m_Row) * 0.26f;

            GameObject obj = list_Item[list_Item.Count - 1];
            //存放
            InitBall.instance.all_Item[12, currIndex] = obj;
         
            // The position is set before parenting, and SetParent keeps world position by default,
            // so these values act as world coordinates.
            obj.transform.localPosition = new Vector3(-x1, 0, z1);
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.SetParent(this.transform);
            obj.AddComponent<Item>();

            // Instantiated objects carry their prefab's name, so each prefab name must start with
            // an integer id followed by an underscore, or Convert.ToInt32 throws.
            int id = Convert.ToInt32(obj.name.Split('_')[0]);
            obj.GetComponent<Item>().monster = initLevelData.monster_Dic[id];
            // Hit points come from BoxHp at placement time rather than from the table, and row and
            // column are set before Item.OnStart runs.
            obj.GetComponent<Item>().monster.hp = BoxHp;
            obj.GetComponent<Item>().m_row = 12;
            obj.GetComponent<Item>().m_col = currIndex;
            obj.GetComponent<Item>().OnStart();
            // Items are consumed newest first, so when the list is longer than the free columns,
            // the earliest added ones, such as the ball and diamond, are left over and destroyed.
            list_Item.RemoveAt(list_Item.Count - 1);
        }
        // Items left over found no free column and are removed.
        for (int i = 0; i < list_Item.Count; i++)
        {
            Destroy(list_Item[i]);
        }
        list_Item.Clear();
        indexList.Clear();
        // A fresh column list for the next row.
        for (int i = 0; i < m_Col; i++)
        {
            indexList.Add(i);
        }
    }

    /// <summary>
    /// 产生片段：球、钻石、道具、方块、三角形
    /// </summary>
    void CloneObj()
    {
        //产生球
        if (CreateBall())
        {
            // Picks one of the first three entries of ballArray.
            int index = UnityEngine.Random.Range(0, 3);
            GameObject ball;
            ball = Instantiate(ballArray[index], Vector3.zero, Quaternion.identity);
            list_Item.Add(ball);
        }
       
        IsCanCloneDiamond(5);//产生钻石
        // The grade is updated after the ball check. So CreateBall above used the previous row's
        // grade, while the box count below uses the new one.
        SetBallGrade();//设置球难度

        CloneProp();//产生道具

        // With up to 10 boxes or triangles plus a bear, a diamond and a prop, this can exceed 12
        // items; the placement loop only uses as many as there are columns and removes the rest.
        switch (ballGrade)
        {
            case BallGrade.one:
                int count1 = UnityEngine.Random.Range(3, 7);//产生方块&&三角形
                CloneBoxAndTriangle(count1);
                break;
            case BallGrade.two:
                int count2 = UnityEngine.Random.Range(4, 9);//产生方块&&三角形
                CloneBoxAndTriangle(count2);
                break;
            case BallGrade.three:
                int count3 = UnityEngine.Random.Range(6, 9);//产生方块&&三角形
                CloneBoxAndTriangle(count3);
                break;
            case BallGrade.four:
                int count4 = UnityEngine.Random.Range(5, 11);//产生方块&&三角形
                CloneBoxAndTriangle(count4);
                break;
            case BallGrade.end:
            case BallGrade.five:
                int count5 = UnityEngine.Random.Range(5, 11);//产生方块&&三角形
                CloneBoxAndTriangle(count5);
                break;
        }
    }

    /// <summary>
    /// 产生箱子和三角
    /// </summary>
    void CloneBoxAndTriangle(int count)
    {
        // Each slot is a box with 70% chance via isCanCloneBox; otherwise it is one of the first
        // four triangle prefabs, chosen at random.
        for (int i = 0; i < count; i++)//产生count个箱子或者三角
        {
            if(isCanCloneBox)
            {
                GameObject box;
                box = Instantiate(boxPrefabs, Vector3.zero, Quaternion.identity);
                list_Item.Add(box);
            }
            else
            {
                int index = UnityEngine.Random.Range(0, 4);
                GameObject triangle;
                triangle = Instantiate(triangleArray[index], Vector3.zero, Quaternion.identity);
                list_Item.Add(triangle);
            }
        }
    }
}

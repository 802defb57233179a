/*
 * Builds the level's brick board when the scene starts and runs the end-of-round clearing of
 * bricks. Awake resets the shared static lists, picks the level from saved progress unless WUJIN
 * is set, and creates the level, score and model helpers. Start then loads their tables, fills the
 * material dictionaries, creates one Item per nonzero map cell in all_Item and sorts bricks into
 * the static lists. It then shades the visible bricks against the largest visible HP.
 * HideAllMonster later drains those lists through delayed coroutines that hide bricks, add score
 * and set off bombs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitBall : MonoBehaviour
{
    [HideInInspector]
    public InitLevelData initLevelData;
    //存储砖块信息
    ModelCon modelCon;
    //创建砖块用
    GameObject temp;
    //读取各个砖块的名字用
    LevelMaxScore levelScore;
    //保存数据用
    public static InitBall instance;
    /// <summary>
    /// Filled in OnStart with the first material found under Resources/Materials/IronBrickClose.
    /// </summary>
    [HideInInspector]
    public Material mat_Close;
    public int level_Index;//当前选中哪个关卡
    public bool WUJIN;//是否是无尽模式
    /// <summary>
    /// Equals box_List.Count after the last brick added in Start and is not updated when bricks are
    /// removed later.
    /// </summary>
    public int count_List;
    /// <summary>
    /// Indexed [row, col] like the level map; cells whose map value is "0" stay null.
    /// </summary>
    public GameObject[,] all_Item;
    /// <summary>
    /// Each dictionary maps a Mat value to one material for a brick family; LoadMat fills them and
    /// OnDestroy empties them.
    /// </summary>
    public Dictionary<Mat, Material> mat_Dic = new Dictionary<Mat, Material>();
    public Dictionary<Mat, Material> fixedBrick_Dic = new Dictionary<Mat, Material>();
    public Dictionary<Mat, Material> ironBrick_Dic = new Dictionary<Mat, Material>();
    public Dictionary<Mat, Material> iceTinyBrick_Dic = new Dictionary<Mat, Material>();
    public Dictionary<Mat, Material> iceAllBrick_Dic = new Dictionary<Mat, Material>();
    public Dictionary<Mat, Material> iceHalfBrick_Dic = new Dictionary<Mat, Material>();
    /// <summary>
    /// box_List holds affect bricks (only outside WUJIN), boxMaxHp_List the ones among them visible
    /// at start, and bomb_List and littleBomb_List the affect bricks with removeAll or round drop
    /// effects.
    /// </summary>
    public static List<GameObject> box_List = new List<GameObject>();
    public static List<GameObject> boxMaxHp_List = new List<GameObject>();
    public static List<GameObject> bomb_List = new List<GameObject>();
    public static List<GameObject> littleBomb_List = new List<GameObject>();
    /// <summary>
    /// Start calls this after the level tables are read and before any brick is created.
    /// </summary>
    private void OnStart()
    {
        LoadMat("NormalBrick", mat_Dic, "正常砖块");
        LoadMat("FixedBrick", fixedBrick_Dic, "固定砖块");
        LoadMat("IronBrick",  ironBrick_Dic, "铁块砖块");
        Material[] tempMat = Resources.LoadAll<Material>("Materials/IronBrickClose");
        // Throws IndexOutOfRangeException if that folder holds no material.
        mat_Close = tempMat[0];
        LoadMat("IceTinyBrick", iceTinyBrick_Dic, "微冰砖块");
        LoadMat("IceAllBrick",  iceAllBrick_Dic, "全冰砖块");
        LoadMat("IceHalfBrick", iceHalfBrick_Dic, "半冰砖块");

    }
    private void OnDestroy()
    {
        mat_Dic.Clear();
        fixedBrick_Dic.Clear();
        ironBrick_Dic.Clear();
        iceTinyBrick_Dic.Clear();
        iceHalfBrick_Dic.Clear();
        iceAllBrick_Dic.Clear();
    }
    /// <summary>
    /// Keys each material by the text before its first '_', parsed as a Mat name, and Enum.Parse
    /// throws if that prefix is not a Mat member. When two materials share a prefix, only the first
    /// one loaded is kept.
    /// </summary>
    public void LoadMat(string path, Dictionary<Mat, Material> temp_Mat, string mattype)
    {
        Material[] mats = Resources.LoadAll<Material>("Materials/" + path);
        for (int i = 0; i < mats.Length; i++)
        {
            string key = mats[i].name.Split('_')[0];
            Mat mat = (Mat)System.Enum.Parse(typeof(Mat), key);
            if (!temp_Mat.ContainsKey(mat))
            {
                temp_Mat.Add(mat,mats[i]);
            }
        }
        Debug.Log(mattype + "材质得数量 ##  " + temp_Mat.Count);
    }
    void Awake()
    {       
        instance = this;
        // The lists are static and outlive the scene, so each new board starts them empty.
        box_List.Clear();
        boxMaxHp_List.Clear();
        bomb_List.Clear();
        littleBomb_List.Clear();
        if (!WUJIN)
        {
            // In WUJIN mode level_Index keeps the value set on the component.
            level_Index = PlayerPrefsMgr.Instance.GetCurrentLevel();//当前关数
            PlayerPrefsMgr.Instance.SetIsNewLevel(level_Index, 0);
        }
        // These helpers are only constructed here; their data is loaded in Start, so nothing
        // should read them between Awake and Start.
        initLevelData = new InitLevelData(level_Index);
        levelScore = new LevelMaxScore();
        modelCon = new ModelCon();
    }
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//防止休眠
        initLevelData.OnStart();
        modelCon.OnStart();
        levelScore.OnStart();
        // Takes the level's score from row level_Index + 2, column 1 of the score table, so level
        // 0 reads row 2.
        GameManager.Instance.score_Total = System.Convert.ToInt32(levelScore.levelScoreArray[level_Index + 2, 1]);
        OnStart();
        all_Item = new GameObject[initLevelData.row, initLevelData.col];
        //生成砖块
        for (int col = 0; col < initLevelData.col; col++)
        {
            for (int row = 0; row < initLevelData.row; row++)
            {
                //当前所有格子距离(0,0)点得坐标
                float tempX = -1.6897f + (initLevelData.col - col) * 0.26f;
                float tempZ = -6.175f + (initLevelData.row - row) * 0.26f;
                //偏移坐标为0，跳过循环不创建砖块
                if (initLevelData.mapArray[row, col] == "0") continue;
                // The map value is the model id and selects both the prefab in model_Dic and the
                // Monster in monster_Dic, so both must contain it or the lookup throws.
                int tempId = System.Convert.ToInt32(initLevelData.mapArray[row, col]);
                temp = Instantiate(modelCon.model_Dic[tempId], new Vector3(-tempX, 0, tempZ), Quaternion.identity, transform);
                temp.name = row.ToString() + col.ToString();
                temp.AddComponent<Item>();
                temp.GetComponent<Item>().monster = initLevelData.monster_Dic[tempId];
                temp.GetComponent<Item>().monster.hp = System.Convert.ToInt32(initLevelData.hpArray[row, col]);
                temp.GetComponent<Item>().m_row = row;
                temp.GetComponent<Item>().m_col = col;
                temp.GetComponent<Item>().OnStart();
                all_Item[row, col] = temp;
                if (temp.GetComponent<Item>().monster.affect)//影响得砖块加入容器
                {
                    // Only outside WUJIN are affect bricks tracked in box_List and counted toward
                    // maxHp; the bomb lists are filled in both modes.
                    if (!WUJIN)
                    {
                        box_List.Add(temp);
                        count_List = box_List.Count;

                        //隐藏掉一部分box
                        if (row <= 12)
                        {
                            temp.SetActive(false);
                        }
                        //更新当前局面最大血量值
                        if (temp.activeInHierarchy)
                        {
                            boxMaxHp_List.Add(temp);
                            // maxHp only grows here, so it ends as the largest hp among visible
                            // affect bricks, or keeps its earlier value if that is higher.
                            if (GameManager.Instance.maxHp <
                                  System.Convert.ToInt32(initLevelData.hpArray[row, col]))
                            {
                                GameManager.Instance.maxHp =
                                    System.Convert.ToInt32(initLevelData.hpArray[row, col]);
                            }
                        }
                    }                 
                    //你有攻击特效得砖块
                    switch (temp.GetComponent<Item>().monster.dropEffect)
                    {
                        case DropEffect.round:littleBomb_List.Add(temp); break;
                        case DropEffect.removeAll:bomb_List.Add(temp); break;
                    }
                }
                // Rows 0 through 12 start hidden for every brick, not only affect ones. The
                // earlier row 12 check hides affect bricks before the activeInHierarchy test,
                // which keeps them out of boxMaxHp_List.
                if (row <= 12)//超出2满格，暂时隐藏
                {
                    temp.SetActive(false);
                }
            }
        }
        //更新不透明度值
        for (int i = 0; i < all_Item.GetLength(0); ++i)
        {
            for (int j = 0; j < all_Item.GetLength(1); ++j)
            {
                if (all_Item[i, j] != null)
                {
                    all_Item[i, j].GetComponent<Item>().OnEndStart();
                }
            }
        }
        print("当前可见的box：  " + boxMaxHp_List.Count);
        print("所有的Box:  " + box_List.Count);
        Item item = null;
        // Shading waits until maxHp is final; each visible brick is shaded by its own HP relative
        // to that maximum.
        for (int i = 0; i < boxMaxHp_List.Count; i++)
        {
            item = boxMaxHp_List[i].GetComponent<Item>();
            item.BoxChangeColor(item.child, GameManager.Instance.maxHp, item.HP);
        }
    }
    //隐藏所有小块
    public void HideAllMonster()
    {
        // Only active bricks still flagged isPartInGmae are cleared, and the nth one is hidden
        // after n * 0.02 seconds, so the 5th goes at 0.1 s. Each coroutine halts at its first
        // wait, so its removals from box_List happen only after this loop ends.
        int count = 0;//消除特效播放的间隔
        for (int i = 0; i < box_List.Count; i++)
        {
            if (box_List[i].activeInHierarchy && box_List[i].GetComponent<Item>().isPartInGmae)
            {
                count++;
                StartCoroutine(HideDisObj(count * 0.02f, box_List[i]));
            }
        }
        Debug.Log((bomb_List.Count));
        //一波炸弹综合消除
        for (int i = 0; i < bomb_List.Count; i++)
        {
            // Bombs go off 0.05 seconds apart starting at once; small bombs follow 0.15 seconds
            // apart.
            StartCoroutine(Bomb(i * 0.05f, bomb_List[i]));
        }
        //消除周围小范围砖块
        for (int i = 0; i < littleBomb_List.Count; i++)
        {
            StartCoroutine(BombLittle(i * 0.15f, littleBomb_List[i]));
        }
    }
    /// <summary>
    /// Hides the bomb brick and spawns bigBomb half a unit above it. It then drops the brick from
    /// both tracking lists and passes the effect to the pool's MyDestory with a 2-second delay.
    /// </summary>
    IEnumerator Bomb(float timer, GameObject go)
    {
        yield return new WaitForSeconds(timer);
        //隐藏炸弹
        go.SetActive(false);
        go.GetComponent<Item>().isPartInGmae = false;
        GameObject obj = Instantiate(Resources.Load<GameObject>("Bomb/bigBomb"),
                            go.transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        Debug.Log(obj.name);
        VideoMgr.Instance.PlayVideoAll("炸弹", 1.0f);
        box_List.Remove(go);
        boxMaxHp_List.Remove(go);
        MonoSingleton<GameObjectPools>.instance.MyDestory(obj, 2f);
    }
    IEnumerator BombLittle(float timer, GameObject go)
    {
        yield return new WaitForSeconds(timer);
        // Skips bricks already destroyed or already out of play.
        if (go != null) {
            if (go.GetComponent<Item>().isPartInGmae)
            {
                go.GetComponent<Item>().HP = 0;
            }
        }      
    }
    //用于消除最后剩下砖块得播放透明效果消除
    IEnumerator HideDisObj(float timer, GameObject obj)
    {
        yield return new WaitForSeconds(timer);
        obj.SetActive(false);
        //粒子效果改变颜色
        obj.GetComponent<Item>().isPartInGmae = false;
        // The die effect takes the material of the object's second child.
        obj.GetComponent<Item>().CreateDieEffect(obj.transform.GetChild(1).GetComponent<Renderer>().material);
        GameManager.Instance.endOfTurn_Count++;
        // The bonus grows with each brick: the 1st adds 10, the 2nd 20 and the 3rd 30, so three
        // bricks give 60.
        GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
        GameManager.Instance.IncreaseScore();
        box_List.Remove(obj);
        boxMaxHp_List.Remove(obj);
    }
}

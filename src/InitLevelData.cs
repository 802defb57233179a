/*
 * Reads a level's brick layout and hit points from comma-separated text assets, and reads the
 * brick type table into monster_Dic. It is created with a level index and used as a plain data
 * holder. OnStart must run before mapArray, hpArray, row, col or monster_Dic are read. Each grid
 * load overwrites row and col, so the map and hp files must share one size.
 */
using System.Collections.Generic;
using UnityEngine;

public class InitLevelData : MonoBehaviour
{
    public Dictionary<int, Monster> monster_Dic = new Dictionary<int, Monster>();
    TextAsset monsterMap;
    string[] map;//逐行存储
    public string[,] mapArray;//二维数组
    public string[,] hpArray;
    public string[,] buffArray;
    string[] strArray;//逐列存储
    /// <summary>
    /// Set by the latest LoadDataMonster call to that grid's row and column counts.
    /// </summary>
    [Header("行")]
    public int row;
    [Header("列")]
    public int col;
    public int index;
    public TextAsset ballGeneralExcel;
    public InitLevelData() { }
    public InitLevelData(int index)
    {
        this.index = index;
    }
    public void OnStart()
    {
        // Paths are relative to Resources/Level, so level 3 reads Level/3/map and Level/3/hp.
        mapArray = LoadDataMonster(index + "/map");
        hpArray = LoadDataMonster(index + "/hp");
        ReadGeneralExcel(UtilPath.BALLGENERALTABLE);
    }
    /// <summary>
    /// 读取以","分割的excel地图表
    /// </summary>
    /// <param name="excelName"></param>
    /// <returns></returns>
    public string[,] LoadDataMonster(string excelName)
    {
        monsterMap = Resources.Load<TextAsset>("Level/" + excelName);
        // Splitting on '\n' gives an empty last entry when the text ends with a newline, and
        // subtracting one drops it. For "1,0,2\n3,4,5\n" this gives row = 2 and col = 3.
        map = monsterMap.text.Split('\n');
        row = map.Length;
        row = row - 1;
        // The column count comes from the first line only. A later line with more fields throws
        // IndexOutOfRangeException, and one with fewer leaves null cells.
        col = map[0].Split(',').Length;
        string[,] tempArray = new string[row, col];
        for (int i = 0; i < row; i++)
        {
            string temp = map[i];
            strArray = temp.Split(',');//对 对应得逗号分割的数据切割。
            for (int j = 0; j < strArray.Length; j++)
            {
                //末尾是否因为\n导致多余符号判断
                if (j == strArray.Length - 1)
                {
                    // TrimEnd strips the '\r' of '\r\n' line ends, or trailing spaces, from the
                    // last field.
                    strArray[j] = strArray[j].TrimEnd();
                }
                tempArray[i, j] = strArray[j];//将数据存储到对应得二维数组里头。
            }
        }

        return tempArray;
    }
    /// <summary>
    /// 读取Excel
    /// </summary>
    /// <param name="excelName"></param>
    public void ReadGeneralExcel(string excelName)
    {
        ballGeneralExcel = Resources.Load<TextAsset>(excelName);
        string[] ballArray = ballGeneralExcel.text.Split('\n');
        //数据行数
        int tempRow = ballArray.Length - 1;
        //对应数据列数
        int tempCol = ballArray[0].Split(',').Length;//因为都是按特定规划好格式输出得。
        int id = 0;                          //索引
        string name = "";                    //名称
        string apperance = "";               //外观
        bool defense = true;                 //可防御红线
        bool affect = true;                  //可影响地面
        bool pen = true;                     //可被打穿
        bool buff = true;                    //可被爆炸加成
        int season = 0;                      //几大赛季
        int main = 0;                        //主赛季
        int switchId = 0;                    //转换
        int persistent = 0;                  //持续时间
        bool moveable = true;                //是否可移动
        int targetId = 0;                    //目标转换
        string[,] tempArray = new string[tempRow, tempCol];
        //先给全部列添加数据再行切分
        for (int i = 0; i < tempRow; i++)
        {
            string[] ballStrArray = ballArray[i].Split(',');
            // Unlike LoadDataMonster, this reads every column up to tempCol on every line, so a
            // shorter line throws IndexOutOfRangeException.
            for (int j = 0; j < tempCol; j++)
            {
                if (j == tempCol - 1)
                {
                    ballStrArray[j] = ballStrArray[j].TrimEnd();
                }
                tempArray[i, j] = ballStrArray[j];
            }
        }
        // The first four lines are skipped and column 0 is never read.
        for (int i = 4; i < tempRow; i++)
        {
            id = System.Convert.ToInt32(tempArray[i, 1]);
            name = tempArray[i, 2];
            apperance = tempArray[i, 3];
            // A flag is true only for the exact, case-sensitive text TRUE; anything else,
            // including "true", gives false.
            defense = (tempArray[i, 4].Equals("TRUE")) ? true : false;
            affect = (tempArray[i, 5].Equals("TRUE")) ? true : false;
            pen = (tempArray[i, 6].Equals("TRUE")) ? true : false;
            buff = (tempArray[i, 7].Equals("TRUE")) ? true : false;
            season = System.Convert.ToInt32(tempArray[i, 8]);
            main = System.Convert.ToInt32(tempArray[i, 9]);
            switchId = System.Convert.ToInt32(tempArray[i, 10]);
            persistent = System.Convert.ToInt32(tempArray[i, 11]);
            moveable = (tempArray[i, 12].Equals("TRUE")) ? true : false;
            // targetId always starts equal to the row's own id.
            targetId = id;
            Monster temp = new Monster(id, name, apperance, defense, affect, pen, buff, season, main,
                                                switchId, persistent, moveable, targetId);
            // A repeated id keeps the Monster from its first row.
            if (!monster_Dic.ContainsKey(id))
            {
                monster_Dic[id] = temp;
            }
        }
        Debug.Log("表中模型对象总个数：   " + monster_Dic.Count);
    }
}

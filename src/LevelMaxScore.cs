/*
 * Loads the comma-separated text asset "score" from Resources into a string grid kept in
 * levelScoreArray. OnStart must run before levelScoreArray is read.
 */
using UnityEngine;

public class LevelMaxScore
{
    private int row;                            //行
    private int col;                            //列
    public TextAsset str_Text;                      //str数据
    private string[] map;
    private string[] strArray;


    public string[,] levelScoreArray;


    public void OnStart()
    {
        levelScoreArray = LoadDataScore("score");
    }

    /// <summary>
    /// 分数的记录
    /// </summary>
    /// <param name="excelName"></param>
    /// <returns></returns>
    public string[,] LoadDataScore(string excelName)
    {
        //读取数据
        str_Text = Resources.Load<TextAsset>(excelName);
        //读取到换行符
        map = str_Text.text.Split('\n');
        //读取内容的行数
        row = map.Length;
        // The last split entry is dropped, because a file that ends with a newline leaves an empty
        // piece after it. Every row must have no more cells than the first line, which sets the
        // array width.
        row--;
        //读取内容的列数
        col = map[0].Split(',').Length;
        string[,] array = new string[row, col];
        for (int j = 0; j < row; j++)
        {
            string str = map[j];
            //按,切割
            strArray = str.Split(',');
            for (int k = 0; k < strArray.Length; k++)
            {
                //把换行都删了
                if (k == strArray.Length - 1) strArray[k] = strArray[k].TrimEnd();
                array[j, k] = strArray[k];
            }
        }
        return array;
    }
}

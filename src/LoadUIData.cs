/*
 * Singleton that, in Awake, loads every sprite under Resources/UI/ICON into dic_Image and reads
 * five CSV tables under UI/CSV into string grids. It also exposes events that shops raise after
 * changing diamonds, props or energy. Scripts using Instance or the arrays need this Awake to have
 * run first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 加载UI界面所有图片
/// </summary>
public class LoadUIData : MonoBehaviour
{
    private static LoadUIData instance;
    public Dictionary<string, Sprite> dic_Image = new Dictionary<string, Sprite>();

    public static LoadUIData Instance { get => instance; }

    public RectTransform levelContentParent;

    public string[,] diamondArray;
    public string[,] energyArray;
    public string[,] propArray;
    public string[,] ballskinArray;
    public string[,] daliyArray;

    private void Awake()
    {
        instance = this;
        LoadIcon();
        diamondArray = LoadData("diamond");
        energyArray = LoadData("physicl");
        propArray = LoadData("prop");
        ballskinArray = LoadData("ballskin");
        daliyArray = LoadData("daliy");
    }

    public delegate void UIUpdateDataHandle();
    public event UIUpdateDataHandle diamondEvent;
    public event UIUpdateDataHandle propEvent;
    public event UIUpdateDataHandle propTotalEvent;
    public event UIUpdateDataHandle energyEvent;
    /// <summary>
    /// Each invoker calls its event directly, so at least one handler must be subscribed before it
    /// is raised.
    /// </summary>
    public void DiamondEvent()
    {
        diamondEvent();
    }
    public void PropEvent()
    {
        propEvent();
    }
    public void PropTotalEvent()
    {
        propTotalEvent();
    }
    public void EnergyEvent()
    {
        energyEvent();
    }
    void Start()
    {
    }

    /// <summary>
    /// 加载游戏数据
    /// </summary>
    /// <param name="excelName"></param>
    /// <returns></returns>
    public string[,] LoadData(string excelName)
    {
        // Splits on every newline and comma, with no quoting. Example: "a,b\r\nc,d\r\n" gives
        // three parts; rows = 2 drops the empty tail, columns = 2 from the first line, and TrimEnd
        // turns "b\r" into "b". A row shorter than the first throws.
        string[] lineArray = Resources.Load<TextAsset>("UI/CSV/" + excelName).text.Split('\n');
        int rows = lineArray.Length - 1;
        int l = lineArray[0].Split(',').Length;
        string[,] gameArray = new string[rows, l];
        for (int i = 0; i < rows; i++)
        {
            string[] colArray = lineArray[i].Split(',');
            for (int j = 0; j < l; j++)
            {
                if (j == l - 1)
                    colArray[j] = colArray[j].TrimEnd();
                gameArray[i, j] = colArray[j];
            }
        }
        return gameArray;
    }
    /// <summary>
    /// 加载所有图片到字典中
    /// </summary>
    public void LoadIcon()
    {
        Sprite[] sprArr = Resources.LoadAll<Sprite>("UI/ICON");
        for (int i = 0; i < sprArr.Length; i++)
        {
            string key = sprArr[i].name;
            // The key is the name up to the first underscore, so "coin_2" is stored as "coin"; for
            // duplicates the first loaded sprite stays.
            key = key.Split('_')[0];
            if (!dic_Image.ContainsKey(key))
            {
                dic_Image.Add(key, sprArr[i]);
            }
        }
    }
    private void OnDestroy()
    {
        if (dic_Image.Count != 0)
            dic_Image.Clear();
    }


}

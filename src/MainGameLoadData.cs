/*
 * Singleton that loads data in Awake: every icon sprite goes into dic_Image, and five CSV tables
 * are parsed into string grids. Start then calls OnStart on each panel in uIPanels. Unity runs
 * Awake before Start for objects present at scene load, so panels reading Instance's tables in
 * their OnStart find them filled. The class also exposes diamond and energy events, raised through
 * DiamondEvent and EnergyEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//加载UI相关数据
public class MainGameLoadData : MonoBehaviour
{
    private static MainGameLoadData instance;
    /// <summary>
    /// 加载表中的数据
    /// </summary>
    public string[,] diamondArray;  //钻石相关的数组
    public string[,] ballskinArray;   //小球皮肤相关的数组
    public string[,] propIntroduce;   //道具介绍
    public string[,] levelPropArray;   //道具背景
    public string[,] energyArray;   //体力
    public Dictionary<string, Sprite> dic_Image = new Dictionary<string, Sprite>();

    public static MainGameLoadData Instance
    {
        get
        {
            return instance;
        }
    }


    //当钻石更改的时候修改数量
    public event UIUpdateDataHandle diamondEvent;
 
    //当体力更改的时候修改数量
    public event UIUpdateDataHandle energyEvent;

    public UIPanel[] uIPanels;  //当钻石值更新时，让面板UI上的数值都更新
    public void EnergyEvent()
    {
        // The event is invoked directly, so at least one handler must be subscribed before
        // EnergyEvent or DiamondEvent is called.
        energyEvent();
    }

    public void DiamondEvent()
    {
        diamondEvent();
    }

    void Awake()
    {
        // Instance is set before loading, so it is available as soon as Awake ends.
        instance = this;
        
        LoadIcon();
        diamondArray = LoadData("diamond");      
        ballskinArray = LoadData("ballskin");
        propIntroduce = LoadData("propexplain");
        levelPropArray=LoadData("levelprop");
        energyArray = LoadData("physicl");
    }

    void Start()
    {
        for (int i = 0; i < uIPanels.Length; i++)
        {
            uIPanels[i].OnStart();
        }
    }
 

    //加载icon并加传入字典
    public void LoadIcon()
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>("UI/ICON");
        for (int i = 0; i < sprites.Length; i++)
        {
            string name = sprites[i].name;
            // The key is the part before the first '_', e.g. "12_ball" gives "12"; when several
            // sprites share a prefix, the first one in the loaded array is kept.
            name = name.Split('_')[0];
            if (!dic_Image.ContainsKey(name))
            {
                dic_Image.Add(name, sprites[i]);
            }
        }
        Debug.LogFormat("   dic_Image 字典得数量为{0}      \t", dic_Image.Count);
    }
    /// <summary>
    /// 加载csv表里面存储的数据  并返回该数据
    /// </summary>
    /// <param name="excelName"></param>
    public string[,] LoadData(string excelName)
    {
        string[] line = Resources.Load<TextAsset>("UI/CSV/" + excelName).text.Split('\n');
        // Text that ends in a newline splits into a final empty entry, which rows leaves out; e.g.
        // "a,b\r\nc,d\r\n" gives three pieces and two rows.
        int rows = line.Length - 1;
        // The first line fixes the column count, and every line must have at least that many
        // comma-separated fields; a value can't contain a comma.
        int columns = line[0].Split(',').Length;
        string[,] array = new string[rows, columns];
        for (int i = 0; i < rows; i++)
        {
            string[] row = line[i].Split(',');
            for (int j = 0; j < columns; j++)
            {
                //排除了换行符
                if (j == columns - 1)
                {
                    // TrimEnd on the last field strips the '\r' left by CRLF line endings, so
                    // "b\r" becomes "b".
                    row[j] = row[j].TrimEnd();
                }
                array[i, j] = row[j];
            }
        }
        return array;

    }
    void OnDestroy()
    {
        if (dic_Image.Count != 0)
        {
            dic_Image.Clear();
        }
    }


}

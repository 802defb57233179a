/*
 * In-game skin selection panel, a singleton set in Awake. Its OnStart wires the close button and
 * builds one MainBallSkinItem per row of MainGameLoadData's skin table.
 * MainBallSkinItem.ListenerUered scans the items kept in list_BallSkinItem to find any other skin
 * still in use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainSelectBallSkinPanel : UIPanel
{


    private static MainSelectBallSkinPanel instance;
    [Header("关闭按钮")]
    public Button btn_Close;

    /// <summary>
    /// Holds every item built by LoadData, in table order.
    /// </summary>
    public List<MainBallSkinItem> list_BallSkinItem = new List<MainBallSkinItem>();
   

    [Header("父物体")]
    public RectTransform scollViewParent;

    [Header("预制体")]
    public MainBallSkinItem mainBallSkinItem;

    public static MainSelectBallSkinPanel Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // Set in Awake so items can reach the list through Instance when they are clicked.
        instance = this;
    }
    public override void OnStart()
    {
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
    }

    public void ListenerClose()
    {
        gameObject.SetActive(false);
    }

    private void LoadData()
    {
        string[,] array = MainGameLoadData.Instance.ballskinArray;
        int row = array.GetLength(0);
        string taskId, id_Icon, skin_Name, id_Ball;
        int getWay, price;
        string id_btn, id_btn2, imgScale, txtbtn;
        // Rows 0–2 are headers. Columns: task id, icon, name, initial state, get way, price,
        // button sprites, size sprite, button text.
        for (int i = 3; i < row; i++)
        {
            taskId = array[i, 0];
            id_Icon = array[i, 1];
            skin_Name = array[i, 2];
            id_Ball = array[i, 3];
            // getWay and price must be integer text, or Convert.ToInt32 throws.
            getWay = System.Convert.ToInt32(array[i, 4]);
            price = System.Convert.ToInt32(array[i, 5]);
            id_btn = array[i, 6];
            id_btn2 = array[i, 7];
            imgScale = array[i, 8];
            txtbtn = array[i, 9];
            BallSkin ballskin = new BallSkin(taskId, id_Icon, skin_Name, id_Ball, getWay, price, id_btn, id_btn2, imgScale, txtbtn);
            MainBallSkinItem item = Instantiate<MainBallSkinItem>(mainBallSkinItem, scollViewParent);
            item.ballSkin = ballskin;
            item.OnStart();

            // Each item joins the list after its own OnStart, so the list is complete only once
            // the loop ends.
            list_BallSkinItem.Add(item);
        }
    }

}

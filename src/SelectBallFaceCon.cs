/*
 * Runs the ball-skin panel. Awake publishes the component through the static Instance. OnStart
 * wires the close button and builds one BallSkinItem per skin data row, adding each to the public
 * list_BallSkinItem in row order. Closing hides the panel and makes level selection the default
 * panel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectBallFaceCon : UIPanel
{
    [Header("关闭按钮")]
    public Button btn_Close;
    [Header("父物体")]
    public RectTransform scollViewParent;
    [Header("预制体")]
    public BallSkinItem ballSkinItem;
    private static SelectBallFaceCon instance;
    public static SelectBallFaceCon Instance { get { return instance; } }

    /// <summary>
    /// （界面显示前运行）
    /// </summary>
    private void Awake()
    {
        // Instance stays null until Awake runs. If several copies exist, the one whose Awake ran
        // last is kept.
        instance = this;
    }

    /// <summary>
    /// （界面显示前运行）
    /// </summary>
    public override void OnInit()
    {
    }

    /// <summary>
    /// （界面显示时运行）
    /// </summary>
    public override void OnStart()
    {
        btn_Close.onClick.AddListener(ListenerClose);
        //加载数据
        LoadData();
    }

    /// <summary>
    /// 关闭响应事件
    /// </summary>
    public void ListenerClose()
    {
        UIMgr.Instance.dic_UIPanel[UIPanelType.selectBallFace].gameObject.SetActive(false);
        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);
    }

    /// <summary>
    /// The list is only appended to, so each LoadData call adds a new set of items without clearing
    /// the earlier ones.
    /// </summary>
    public List<BallSkinItem> list_BallSkinItem = new List<BallSkinItem>();

    /// <summary>
    /// 赋值数据
    /// </summary>
    private void LoadData()
    {
        string[,] ballArray = LoadUIData.Instance.ballskinArray;
        int rowCount = ballArray.GetLength(0);
        string taskId, id_Icon, skin_Name, id_Ball;
        int getWay, price;
        string id_btn;
        string id_btn2;
        string imgScale;
        string txtbtn;
        // Data starts at row 3. A table of 5 rows yields items from rows 3 and 4.
        for (int row = 3; row < rowCount; row++)
        {
            taskId = ballArray[row, 0];
            id_Icon = ballArray[row, 1];
            skin_Name = ballArray[row, 2];
            id_Ball = ballArray[row, 3];
            // getWay and price must be integer text, or Convert.ToInt32 throws and the remaining
            // rows are not loaded.
            getWay = Convert.ToInt32(ballArray[row, 4]);
            price = Convert.ToInt32(ballArray[row, 5]);
            id_btn = ballArray[row, 6];
            id_btn2 = ballArray[row, 7];
            imgScale = ballArray[row, 8];
            txtbtn = ballArray[row, 9];
            BallSkin ballSkin = new BallSkin(taskId, id_Icon, skin_Name, id_Ball, getWay, price, id_btn, id_btn2, imgScale, txtbtn);
            BallSkinItem item = GameObject.Instantiate<BallSkinItem>(ballSkinItem, scollViewParent);
            // The skin is assigned before OnStart so the item can read it during setup.
            item.ballSkin = ballSkin;
            item.OnStart();
            list_BallSkinItem.Add(item);
        }
    }
}

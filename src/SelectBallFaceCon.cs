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
        // The most recently awakened instance replaces any earlier one.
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
        // Every OnStart adds another listener and reloads the table.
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

    public List<BallSkinItem> list_BallSkinItem = new List<BallSkinItem>();

    /// <summary>
    /// 赋值数据
    /// </summary>
    private void LoadData()
    {
        string[,] ballArray = LoadUIData.Instance.ballskinArray;
        int rowCount = ballArray.GetLength(0);
        int columnCount = ballArray.GetLength(1);
        string type, name, icon, introduction;
        int price, isGive;
        string prop1;
        string prop2;
        string animatorName;
        string prop3;
        // Rows 0 to 2 are header rows; skins start at row 3, and every cell from column 0 to 9
        // must exist.
        for (int row = 3; row < rowCount; row++)
        {
            type = ballArray[row, 0];
            name = ballArray[row, 1];
            icon = ballArray[row, 2];
            introduction = ballArray[row, 3];
            // Price and isGive must be integer text, or Convert.ToInt32 throws and the remaining
            // rows are not loaded.
            price = Convert.ToInt32(ballArray[row, 4]);
            isGive = Convert.ToInt32(ballArray[row, 5]);
            prop1 = ballArray[row, 6];
            prop2 = ballArray[row, 7];
            animatorName = ballArray[row, 8];
            prop3 = ballArray[row, 9];
            BallSkin ballSkin = new BallSkin(type, name, icon, introduction, price, isGive, prop1, prop2, animatorName, prop3);
            BallSkinItem bs = GameObject.Instantiate<BallSkinItem>(ballSkinItem, scollViewParent);
            bs.ballSkin = ballSkin;
            bs.OnStart();
            // The list keeps every spawned item; it is never cleared here, so a second load
            // appends a full duplicate set.
            list_BallSkinItem.Add(bs);
        }
    }
}

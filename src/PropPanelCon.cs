using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PropPanelCon : UIPanel
{
    public Text txt_Diamond;
    [Header("关闭按钮")]
    public Button btn_Close;
    [Header("ScrowView得父物体")]
    public RectTransform itemParent;
    [Header("预制体diamondItem")]
    public DiamondItem diamondItem;

    public override void OnInit()
    {
        Debug.Log("这是UIMgr执行得OnInit函数");
        txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }

    public override void OnStart()
    {
        // AddListener runs on every OnStart, so starting the panel twice makes one click run
        // ListenerClose twice.
        btn_Close.onClick.AddListener(ListenerClose);
        //加载数据
        LoadData();
        // The subscription keeps the diamond text in step with later balance changes; it is
        // removed in OnDestroy so the event does not call back into a destroyed panel.
        LoadUIData.Instance.diamondEvent += OnDiamondEvent;
    }

    private void OnDestroy()
    {
        LoadUIData.Instance.diamondEvent -= OnDiamondEvent;
    }

    /// <summary>
    /// 关闭响应事件
    /// </summary>
    public void ListenerClose()
    {
        UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].gameObject.SetActive(false);
        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);
    }

    public void OnDiamondEvent()
    {
        txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }

    /// <summary>
    /// 赋值数据
    /// </summary>
    private void LoadData()
    {
        string[,] ballArray = LoadUIData.Instance.diamondArray;
        int rowCount = ballArray.GetLength(0);
        int columnCount = ballArray.GetLength(1);
        string level, name, icon;
        int need;
        float mulDiamond;
        int mulDarw;
        string introduction;
        string prop1;
        string prop2;
        int price = 0;
        // Rows 0 to 2 are skipped as table header rows; offers start at row 3, and a table with
        // three or fewer rows adds no items.
        for (int row = 3; row < rowCount; row++)
        {
            level = ballArray[row, 0];
            name = ballArray[row, 1];
            icon = ballArray[row, 2];
            price = Convert.ToInt32(ballArray[row, 3]);
            mulDiamond = (float)Convert.ToDouble(ballArray[row, 4]);
            mulDarw = Convert.ToInt32(ballArray[row, 5]);
            introduction = ballArray[row, 6];
            prop1 = ballArray[row, 7];
            prop2 = ballArray[row, 8];
            Diamond diamond = new Diamond(level, name, icon, price, mulDiamond, mulDarw, introduction, prop1, prop2);
            // Each row gets its own instance under itemParent, so calling LoadData again adds
            // duplicates beside the existing items.
            DiamondItem bs = GameObject.Instantiate<DiamondItem>(diamondItem, itemParent);
            bs.diamond = diamond;
            bs.OnStart();
        }
    }
}

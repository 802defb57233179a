/*
 * Runs the diamond panel. OnInit writes the stored diamond count into txt_Diamond. OnStart wires
 * the close button, builds one DiamondItem per data row, and subscribes to LoadUIData's
 * diamondEvent so the count text refreshes whenever the event fires. OnDestroy removes that
 * subscription. Closing hides the panel and makes level selection the default panel.
 */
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
        btn_Close.onClick.AddListener(ListenerClose);
        //加载数据
        LoadData();
        // The subscription comes after LoadData, so raising the event only refreshes the text and
        // never rebuilds the items.
        LoadUIData.Instance.diamondEvent += OnDiamondEvent;
    }

    private void OnDestroy()
    {
        // Without this removal the event would keep a reference to the destroyed panel and still
        // call OnDiamondEvent on it.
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
        string[,] diamondArray = LoadUIData.Instance.diamondArray;
        int rowCount = diamondArray.GetLength(0);
        string id, id_Icon, illustrate;
        float money;
        int addCount;
        string id_Btn;
        string id_Btn2;
        string moneyStr;
        int getWay = 0;
        // The first three rows are skipped. With 7 rows, rows 3 to 6 become four items.
        for (int row = 3; row < rowCount; row++)
        {
            id = diamondArray[row, 0];
            id_Icon = diamondArray[row, 1];
            illustrate = diamondArray[row, 2];
            // A non-numeric cell in columns 3 to 5 throws here, and the remaining rows are not
            // built.
            getWay = Convert.ToInt32(diamondArray[row, 3]);
            money = (float)Convert.ToDouble(diamondArray[row, 4]);
            addCount = Convert.ToInt32(diamondArray[row, 5]);
            id_Btn = diamondArray[row, 6];
            id_Btn2 = diamondArray[row, 7];
            moneyStr = diamondArray[row, 8];
            Diamond diamond = new Diamond(id, id_Icon, illustrate, getWay, money, addCount, id_Btn, id_Btn2, moneyStr);
            DiamondItem item = GameObject.Instantiate<DiamondItem>(diamondItem, itemParent);
            // The data is assigned before OnStart so the item has its Diamond when it sets itself
            // up.
            item.diamond = diamond;
            item.OnStart();
        }
    }
}

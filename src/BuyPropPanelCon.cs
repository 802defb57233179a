/*
 * Builds the prop shop panel: OnStart hooks the close button, creates one BuyPropItem per data row
 * of LoadUIData.propArray under the scroll view, then starts each owned-prop display. Closing
 * hides the panel and returns to the level selection default.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPropPanelCon : UIPanel
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [Header("关闭按钮")]
    public Button btn_Close;
    /// <summary>
    /// 已经拥有道具的父物体
    /// </summary>
    [Header("已拥有道具得父物体")]
    public RectTransform possessPropParent;
    /// <summary>
    /// 生成的道具的父物体
    /// </summary>
    [Header("生成道具得父物体")]
    public RectTransform scollViewParent;
    /// <summary>
    /// 预制道具
    /// </summary>
    [Header("预制体")]
    public BuyPropItem buyPropItem;

    public HavedPropItem[] havedPropItem;

    public override void OnInit()
    {

    }

    public override void OnStart()
    {
        // Each call adds another listener and another set of clones, so it is meant to run once.
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
        for (int i = 0; i < havedPropItem.Length; i++)
        {
            havedPropItem[i].OnStart();
        }
    }
    public void ListenerClose()
    {
        UIMgr.Instance.dic_UIPanel[UIPanelType.buyPropPanel].gameObject.SetActive(false);
        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);
    }
    /// <summary>
    /// 奖励
    /// </summary>
    private void LoadData()
    {
        string[,] strArr = LoadUIData.Instance.propArray;
      
        int row = strArr.GetLength(0);
        int addProp = 0;
        // Rows 0 to 2 are skipped; every later row becomes one item, and a non-numeric amount, way
        // or price cell makes Convert.ToInt32 throw.
        for (int i = 3; i < row; i++)
        {
            string taskId = strArr[i, 0];
            string id_Icon = strArr[i, 1];
            addProp = System.Convert.ToInt32(strArr[i, 2]);
            int getWay =  System.Convert.ToInt32(strArr[i, 3]);
            int price =  System.Convert.ToInt32(strArr[i, 4]);
            string id_btn = strArr[i, 5];
            string id_btn2 = strArr[i, 6];
            string prop_Name = strArr[i, 7];
            // Column order: id, icon, amount, getWay, price, button sprite, sprite on the button, name.
            Prop prop = new Prop(taskId, id_Icon, addProp, getWay, price, id_btn, id_btn2, prop_Name);
            BuyPropItem clone = Instantiate(buyPropItem, scollViewParent);
            // Set before OnStart because OnStart reads it to fill the UI.
            clone.prop = prop;
            clone.OnStart();
        }
    }
}

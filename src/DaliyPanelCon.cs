/*
 * Check-in panel controller. OnStart wires the close button, builds every day slot from
 * LoadUIData.daliyArray and then starts bouncyBallDailyCheck. Closing logs an analytics event,
 * hides this panel and switches back to the level-select view.
 */
using UnityEngine.UI;
using UnityEngine;
public class DaliyPanelCon : UIPanel
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [Header("关闭按钮")]
    public Button btn_Close;
    /// <summary>
    /// 签到按钮
    /// </summary>
    [Header("签到按钮")]
    public Button daliyBTn;
    /// <summary>
    /// 观看广告领取
    /// </summary>
    [Header("观看广告领取")]
    public Button videoBtn;
    public DaliyItem[] daliyItemArray;
    public BouncyBallDailyCheck bouncyBallDailyCheck;
    public override void OnStart()
    {
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();

        bouncyBallDailyCheck.OnStart();
    }
    public void ListenerClose()
    {
        LanlaFenSdk.onEvent("在菜单场景", "关闭了签到界面");
        UIMgr.Instance.dic_UIPanel[UIPanelType.daliyPanel].gameObject.SetActive(false);
       
    
        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);
    }
    /// <summary>
    /// 读取 
    /// </summary>
    private void LoadData()
    {
        string[,] mearr = LoadUIData.Instance.daliyArray;

        int iRow = mearr.GetLength(0);

        // The first three rows are skipped, so row i fills slot i - 3; for example, row 3 fills
        // slot 0. daliyItemArray needs at least iRow - 3 entries.
        for (int i = 3; i < iRow; i++)

        {

            string _taskid = mearr[i, 0];
            // Convert.ToInt32 throws on text that is not a whole number, so the day and amount
            // columns must hold integers.
            int _dayid = System.Convert.ToInt32(mearr[i, 1]);
            string _id_Icon = mearr[i, 2];
            string _id_ItemImg = mearr[i, 3];
            int _addCount = System.Convert.ToInt32(mearr[i, 4]);
            string _txt = mearr[i, 5];

            Daliy daliy = new Daliy(_taskid, _dayid, _id_Icon, _id_ItemImg, _addCount, _txt);

            daliyItemArray[i - 3].daliy = daliy;
            daliyItemArray[i - 3].OnSrart();

        }


    }
}

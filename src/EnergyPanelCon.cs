/*
 * Energy shop panel. OnInit shows the current energy count. OnStart wires the close button,
 * creates one EnergyItem per row of LoadUIData.energyArray, and subscribes to energyEvent so the
 * count label refreshes whenever energy changes. OnDestroy removes that subscription.
 */
using UnityEngine.UI;
using UnityEngine;
public class EnergyPanelCon : UIPanel
{
    /// <summary>
    /// 体力数
    /// </summary>
    public Text txt_EnergyCount;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [Header("关闭按钮")]
    public Button btn_Close;
    /// <summary>
    /// 父物体
    /// </summary>
    [Header("父物体")]
    public RectTransform scollViewParent;
    public Text energyCount;
    public EnergyItem energyItem;
    public override void OnInit()
    {
        energyCount.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }
    public override void OnStart()
    {
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
        // The subscription is made after the items are built and lasts until OnDestroy removes it.
        LoadUIData.Instance.energyEvent += OnEnergyCountEvent;


    }
    public void OnDestroy()
    {
        // Unsubscribing keeps LoadUIData's event from calling into this panel after it is
        // destroyed.
        LoadUIData.Instance.energyEvent -= OnEnergyCountEvent;

    }
    public void ListenerClose()
    {
        UIMgr.Instance.dic_UIPanel[UIPanelType.EneryPanel].gameObject.SetActive(false);

        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);
    }

    public void OnEnergyCountEvent()
    {
        energyCount.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }
    /// <summary>
    /// 读取 
    /// </summary>
    private void LoadData()
    {
        string[,] mearr = LoadUIData.Instance.energyArray;

        int iRow = mearr.GetLength(0);

        // As with the check-in table, rows 0 to 2 are skipped. Each later row becomes one
        // instantiated EnergyItem under scollViewParent, so a 6-row table yields 3 items. Columns
        // 2 to 4 must hold integers or Convert.ToInt32 throws.
        for (int i = 3; i < iRow; i++)

        {

            string _id = mearr[i, 0];
            string _id_Icon = mearr[i, 1];
            int _addEnergy = System.Convert.ToInt32(mearr[i, 2]);
            int _getWay = System.Convert.ToInt32(mearr[i, 3]);
            int _price = System.Convert.ToInt32(mearr[i, 4]);
            string _id_Btn = mearr[i, 5];
            string _id_Btn2 = mearr[i, 6];
            string _text = mearr[i, 7];

            Energy _energy = new Energy(_id,_id_Icon, _addEnergy, _getWay, _price, _id_Btn, _id_Btn2, _text);
            EnergyItem item = Instantiate(energyItem, scollViewParent);
            item.energy = _energy;
            item.OnStart();
        }


    }
}

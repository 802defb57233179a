/*
 * Level-select menu panel. It shows diamond, energy, gift, high score and high row values from
 * PlayerPrefsMgr, and its buttons open the purchase and daily panels. UIMgr calls OnInit during
 * Awake and OnStart in Start. OnInit collects the bottom toggles, which UIMgr then indexes.
 * OnStart wires the buttons and subscribes to LoadUIData's count events, and OnDestroy removes
 * those subscriptions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
///当前挑战关卡对应面板控制器
/// </summary>
public class SelectPanelCon : UIPanel
{
    /*购买砖石*/
    [Header("购买砖石按钮")]
    public Button m_AddDiamond;
    public Text m_DiamondCounttxt;

    /*购买体力*/
    [Header("购买体力按钮")]
    public Button m_AddEnergy;
    public Text m_EnergyCounttxt;

    /*购买道具*/
    [Header("购买礼物盒按钮")]
    public Button m_AddGift;
    public Text m_GiftCounttxt;

    [Space(10)]
    [Header("无尽模式按钮")]
    public Button m_EndLess;
    /// <summary>
    /// txt_HistoryScre and txt_HistoryRow are filled once in OnInit and are not refreshed by any
    /// event here.
    /// </summary>
    public Text txt_HistoryScre;
    public Text txt_HistoryRow;


    /*所有的toggle父物体*/
    [Space(15)]
    [Header("bottom菜单栏")]
    public List<SelectBottomUIToggle> list_bottomToggle = new List<SelectBottomUIToggle>();

    [Header("bottom菜单栏得父物体")]
    public RectTransform bottomParent;

    [Header("选关按钮父物体")]
    public RectTransform levelBtnParent;


    [Header("七日签到按钮")]
    public Button m_btn_Daliy;//bottom栏以上七日按钮
    public Text energyTimeTxt;//体力回复时间


    void Start()
    {
           
    }

    void Update()
    {
        
    }
    /*由子类从写父类的方法*/
    public override void OnInit()
    {
        /*将所有bottomToggle加入到List集合中*/
        SelectBottomUIToggle[] all_item = bottomParent.GetComponentsInChildren<SelectBottomUIToggle>();
        // Appends without clearing first; when UIMgr indexes this list it keeps only the first
        // toggle for each ToggleType.
        for (int i = 0; i < all_item.Length; i++)
        {
            list_bottomToggle.Add(all_item[i]);
        }

        /*显示钻石数量*/
        m_DiamondCounttxt.text = PlayerPrefsMgr.Instance.GetDiamondCount () .ToString ();
        /*显示体力数量*/
        m_EnergyCounttxt.text = PlayerPrefsMgr.Instance.GetEnergyCount ().ToString ();
        /*显示道具数量*/
        m_GiftCounttxt.text = PlayerPrefsMgr.Instance.GetPropCount ().ToString ();

        txt_HistoryScre.text = PlayerPrefsMgr.Instance.GetHistoryHightScore().ToString();
        txt_HistoryRow.text = PlayerPrefsMgr.Instance.GetHistoryHightRow().ToString();

        // Restores the level list's saved vertical offset from PlayerPrefsMgr, keeping the current
        // x and z.
        levelBtnParent.localPosition = new Vector3(levelBtnParent.localPosition.x, PlayerPrefsMgr.Instance.GetLevelContentPosValue(), levelBtnParent.localPosition.z);

    }




    /*砖石数量*/
    public void OnEvent()
    {
        // Runs through LoadUIData.diamondEvent. It rereads the stored count rather than taking one
        // as a parameter.
        m_DiamondCounttxt.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();

    }

    /*道具数量*/
    public void OnPropTotalEvent()
    {
        m_GiftCounttxt.text = PlayerPrefsMgr.Instance.GetPropCount().ToString();
    }

    /*体力数量变化时触发*/
    public void OnEnergyCountEvent()
    {
        m_EnergyCounttxt.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }
    /*由子类从写父类的方法*/
    public override void OnStart()
    {
        /*监听*/
        m_AddDiamond.onClick.AddListener(ListenerAddDiamond);
        m_AddEnergy.onClick.AddListener(ListenerAddEnergy);
        m_AddGift.onClick.AddListener(ListenerAddGift);
        m_btn_Daliy.onClick.AddListener(ListenerDaliy);
        
        // These subscriptions pair with the removals in OnDestroy, so LoadUIData stops calling
        // into this panel once it is destroyed.
        LoadUIData.Instance.diamondEvent += OnEvent;
        LoadUIData.Instance.propTotalEvent += OnPropTotalEvent;
        LoadUIData.Instance.energyEvent += OnEnergyCountEvent;
    }

    void OnDestroy()
    {
        LoadUIData.Instance.diamondEvent -= OnEvent;
        LoadUIData.Instance.propTotalEvent -= OnPropTotalEvent;
        LoadUIData.Instance.energyEvent -= OnEnergyCountEvent;
    }
    /*监听买钻石按钮*/
    public void ListenerAddDiamond()
    {
        LanlaFenSdk.onEvent("在菜单场景", "打开了购买钻石界面");
        // Opens the diamond panel without hiding this one. The energy, gift and daily handlers
        // below work the same way for their own panels.
        UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].gameObject.SetActive(true);

    }

    /*监听买体力按钮*/
    public void ListenerAddEnergy()
    {

        LanlaFenSdk.onEvent("在菜单场景", "打开了购买体力界面");
        UIMgr.Instance.dic_UIPanel[UIPanelType.EneryPanel].gameObject.SetActive(true);

    }

    /*监听买礼物盒按钮*/
    public void ListenerAddGift()
    {

        LanlaFenSdk.onEvent("在菜单场景", "打开了购买道具界面");
        UIMgr.Instance.dic_UIPanel[UIPanelType.buyPropPanel].gameObject.SetActive(true);

    }
    //监听签到按钮
    public void ListenerDaliy()
    {

        LanlaFenSdk.onEvent("在菜单场景", "打开了签到界面");
        UIMgr.Instance.dic_UIPanel[UIPanelType.daliyPanel].gameObject.SetActive(true);

    }


    /*
    无尽模式没有了
    */
    public void ListenerAddEndLess()
    {

    }
}

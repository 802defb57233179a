/*
 * Singleton that indexes every UIPanel on UI_ROOT's UIBase by type, indexes the bottom menu
 * toggles by type, and builds one button per level. Awake sets the instance, fills the panel map
 * and calls each panel's OnInit, then reads SelectPanelCon's toggle list, so that list must
 * already be filled by its OnInit. Start then calls each panel's OnStart. Other panels and toggles
 * reach this shared state through Instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理类，这个类用来代替UI界面选择显示界面
/// </summary>
public class UIMgr : MonoBehaviour
{
    private static UIMgr instance;

    /*当前父物体root*/
    public RectTransform UI_ROOT;

    /*集合*/
    public Dictionary<UIPanelType, UIPanel> dic_UIPanel = new Dictionary<UIPanelType, UIPanel>();

    /*最下方的Toggle集合*/
    public Dictionary<ToggleType, SelectBottomUIToggle> dic_BottomUIToggle = new Dictionary<ToggleType, SelectBottomUIToggle>();

    /*关卡按钮*/
    [Header("关卡按钮")]
    public BtnEvent btnEvent; 
    public List<BtnEvent> list_BtnEvent = new List<BtnEvent>();

    /*当前ui界面集合挂载的父类物体*/
    public UIBase uiBase;

    public static UIMgr Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;

        // Removes this stored key on every Awake, so its value never carries into this scene.
        PlayerPrefs.DeleteKey("TryBallDefaul");
        /*获取到当前父物体上UIBase脚本*/
        uiBase = UI_ROOT.gameObject.GetComponent<UIBase>();


        /*将所有的UIPanel添加到Dictionry中，
         * 优点，可以随时得到对应得UIPanel
        */
        for (int i = 0; i < uiBase.uiPanelArray.Length; i++)
        {
            // The first panel of each uiTpye is kept; later duplicates are not indexed and so get
            // no OnInit or OnStart call.
            if (!dic_UIPanel.ContainsKey(uiBase.uiPanelArray[i].uiTpye))
            {
                dic_UIPanel.Add(uiBase.uiPanelArray[i].uiTpye, uiBase.uiPanelArray[i]);
            }
        }


        /*初始化*/
        foreach (var item in dic_UIPanel)
        {
            item.Value.OnInit();
        }

        /*提取菜单栏*/
        SelectPanelCon con = dic_UIPanel[UIPanelType.selectPanel].gameObject.GetComponent<SelectPanelCon>();
        /*将最下面菜单栏得所有toggle添加到Dictionary中，优点可以随时得到对应得Toggle进行修改，*/
        for (int i = 0; i < con.list_bottomToggle.Count; i++)
        {
            if (!dic_BottomUIToggle.ContainsKey(con.list_bottomToggle[i].toggleType))
            {
                dic_BottomUIToggle.Add(con.list_bottomToggle[i].toggleType, con.list_bottomToggle[i ]);
            }

        }

        Debug.LogFormat("最下面菜单栏Toggle得个数:  {0} ", dic_BottomUIToggle.Count);

        OnInit();
    }
    // Use this for initialization
    void Start()
    {
        /*开始运行得方法*/
        foreach (var item in dic_UIPanel)
        {
            item.Value.OnStart();
        }


        // Restores normal speed even if an earlier timeScale of 0 was left in place.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        if (dic_UIPanel.Count != 0)
        {
            dic_UIPanel.Clear();
            Debug.LogFormat("清空了Dic_UIPanel字典，当前字典中对象数量为{0}\t", dic_UIPanel.Count);
        }

        if (dic_BottomUIToggle.Count != 0)
        {
            dic_BottomUIToggle.Clear();
            Debug.LogFormat("清空了dic_BottomUIToggle字典，当前字典中对象数量为{0}\t", dic_BottomUIToggle.Count);
        }

    }


    /// <summary>
    /// 默认界面的显示比如返回的按钮
    /// </summary>
    public void ChangeDefaultPanel(ToggleType toggle)
    {
        /*将所有的Toggle的属性isOn都变成false，但是需要改变的那个Toggle需要变为true*/
        foreach (var item in dic_BottomUIToggle)
        {
            // Setting isOn fires a toggle's onValueChanged only when the value actually changes,
            // which runs SelectBottomUIToggle.ChangeValueToggle.
            if (item.Key.Equals(toggle))
            {
                item.Value.m_Toggle.isOn = true;
            }
            else
            {
                item.Value.m_Toggle.isOn = false;
            }
        }

    }


    /// <summary>
    /// 初始化关卡按钮加载界面上
    /// </summary>
    void OnInit()
    {
        int currentMaxLv = PlayerPrefsMgr.Instance.GetMaxLevel();
        Debug.LogFormat("当前通关得最大管卡{0}",currentMaxLv);
        // Levels run from 1 to maxLevel. For example, maxLevel 30 makes 30 buttons under
        // SelectPanelCon.levelBtnParent, each first set unfinished.
        for (int i = 1; i < GetTotalLevel.Instance.maxLevel+1; i++)
        {
            BtnEvent tempPoint = Instantiate(btnEvent, dic_UIPanel[UIPanelType.selectPanel].gameObject.GetComponent<SelectPanelCon>().levelBtnParent);
            tempPoint.level = i;
            tempPoint.isFinshed = false;
            tempPoint.OnStart();
            list_BtnEvent.Add(tempPoint);
        }

        // Clamping keeps the loop below inside list_BtnEvent; with a stored maximum of 35 and 30
        // levels, all 30 are marked finished.
        if(currentMaxLv > GetTotalLevel.Instance.maxLevel)
        {
            currentMaxLv = GetTotalLevel.Instance.maxLevel;
        }

        // currentMaxLv is the count of cleared levels. With 5, indices 0 to 4 (levels 1 to 5) are
        // marked finished with their grade, and OnStart runs again to refresh them. A value of 0
        // or less marks none.
        for (int i = 0; i < currentMaxLv ; i++)
        {
            list_BtnEvent[i].isFinshed = true;
            list_BtnEvent[i].starGrade = PlayerPrefsMgr.Instance.GetGameLevelGrade(i+1);
            list_BtnEvent[i].OnStart();
        }
      
    }



}

/*
 * Drives one bottom-menu toggle. When its value changes, it swaps the active and inactive images
 * and shows the panel for its ToggleType through UIMgr's panel map, hiding other panels. The
 * listener is attached in Start, so a value change made before Start runs is not handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBottomUIToggle : MonoBehaviour {

    public Toggle m_Toggle;
    public Image noActiveImg;
    public Image activeImg;
    public Image itemImg;
    public ToggleType toggleType;

    // Use this for initialization
    public void Start () {
        /*!!!!!一个监听消息请写在Start中*/
        m_Toggle.onValueChanged.AddListener(value=> {
            // The bool argument is ignored; ChangeValueToggle reads m_Toggle.isOn instead.
            ChangeValueToggle();
        });
    }

    public void ChangeValueToggle()
    {
        // Only ballFace, selectLevel and setting do anything; any other ToggleType falls to
        // default and does nothing.
        switch (toggleType)
        {
            case ToggleType.ballFace:
                if (m_Toggle.isOn == true)
                {
                    // An event is reported only when the toggle turns on, for ballFace and
                    // setting.
                    LanlaFenSdk.onEvent("在菜单场景", "打开了选择皮肤界面");

                    noActiveImg.gameObject.SetActive(false);
                    activeImg.gameObject.SetActive(true);
                    // Indexing dic_UIPanel throws KeyNotFoundException if UIMgr never registered
                    // that panel type.
                    UIMgr.Instance.dic_UIPanel[UIPanelType.selectBallFace].gameObject.SetActive(true);
                    HideOtherPanel(UIPanelType.selectBallFace);
                }
                else
                {
                    activeImg.gameObject.SetActive(false);
                    noActiveImg.gameObject.SetActive(true);
                    UIMgr.Instance.dic_UIPanel[UIPanelType.selectBallFace].gameObject.SetActive(false);

                }

                break;
            case ToggleType.selectLevel:

                if (m_Toggle.isOn == true)
                {
                    noActiveImg.gameObject.SetActive(false);
                    activeImg.gameObject.SetActive(true);
                    UIMgr.Instance.dic_UIPanel[UIPanelType.selectPanel].gameObject.SetActive(true);
                    HideOtherPanel(UIPanelType.selectPanel);

                }
                else
                {

                    // Turning selectLevel off only swaps the images and leaves the select panel
                    // active, unlike the other two cases.
                    activeImg.gameObject.SetActive(false);
                    noActiveImg.gameObject.SetActive(true);

                }

                break;
            case ToggleType.setting:
                if (m_Toggle.isOn == true)
                {
                    LanlaFenSdk.onEvent("在菜单场景", "打开了系统设置界面");

                    noActiveImg.gameObject.SetActive(false);
                    activeImg.gameObject.SetActive(true);
                    UIMgr.Instance.dic_UIPanel[UIPanelType.systemSettingPanel].gameObject.SetActive(true);
                    HideOtherPanel(UIPanelType.systemSettingPanel);

                }
                else
                {
                    activeImg.gameObject.SetActive(false);
                    noActiveImg.gameObject.SetActive(true);
                    UIMgr.Instance.dic_UIPanel[UIPanelType.systemSettingPanel].gameObject.SetActive(false);

                }
                break;
            default:
                break;
        }
    }
   

    /// <summary>
    /// 显示这个界面就得隐藏当前界面，其他所有界面
    /// </summary>
    /// <param name="uiType"></param>
    void HideOtherPanel(UIPanelType uiType)
    {
        // Every panel except uiType and selectPanel is deactivated, so the level-select panel
        // stays active beneath whichever panel was opened.
        foreach(var item in UIMgr.Instance.dic_UIPanel)
        {
            if(!item.Key.Equals(uiType))
            {
                if(!item.Key.Equals(UIPanelType.selectPanel))
                {
                    item.Value.gameObject.SetActive(false);
                }
               
            }
        }
    }
}

/*
 * Sets up one level-select button and, when it is clicked, spends one energy and loads the Main
 * scene for that level. LevelSelect sets level and then calls OnStart, which reads isFinshed and
 * starGrade as they are at that moment. A click checks energy, saves the scroll position and the
 * chosen level, lowers energy by one, empties the static InitBall lists, then changes scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BtnEvent : MonoBehaviour
{
    public Button m_Btn;
    public Text txt;
    public int level;
    public GameObject LevelPanel;                           //用来判断是否显示

    public Image activeImg;
    public Image unActiveImg;
    public bool isFinshed;

    public Image m_Img;
    public GameObject[] starArray;
    public int starGrade;
    public Image img_New;
    /// <summary>
    /// An unlocked button gets its number, a click listener, the active sprite, the New badge and
    /// its stars. A locked one is disabled and shows the inactive sprite. Each call adds another
    /// click listener, so this must run only once per button.
    /// </summary>
    public void OnStart()
    {
        if (isFinshed)
        {
            m_Btn.enabled = true;
            txt.text = level.ToString();
            m_Btn.onClick.AddListener(AddBtnListener);
            m_Img.sprite = activeImg.sprite;
            //是否是新的通过关卡，是就显示new
            if (PlayerPrefsMgr.Instance.GetIsNewLevel(level) == 0)
            {
                img_New.gameObject.SetActive(false);
            }
            else
            {
                img_New.gameObject.SetActive(true);
            }
            if (!LevelPanel.activeSelf)
            {
                LevelPanel.SetActive(true);
            }        
            // Stars are only ever switched on. A starGrade of 0 or above 3 leaves the prefab's
            // stars as they were; starGrade 2 enables starArray[0] and starArray[1].
            if (starGrade == 1)
            {
                starArray[0].SetActive(true);
            }
            else if (starGrade == 2)
            {
                starArray[0].SetActive(true);
                starArray[1].SetActive(true);
            }
            else if(starGrade == 3)
            {
                starArray[0].SetActive(true);
                starArray[1].SetActive(true);
                starArray[2].SetActive(true);
            }
        }
        else
        {
            m_Btn.enabled = false;
            m_Img.sprite = unActiveImg.sprite;
            if (LevelPanel.activeSelf)
            {
                LevelPanel.SetActive(false);
            }         
        }
    }



    //按钮的监听方法
    void AddBtnListener()
    {
        // With zero or less energy, the energy panel is shown and moved to the front by
        // SetAsLastSibling, and nothing else happens.
        if (PlayerPrefsMgr.Instance.GetEnergyCount() <= 0)
        {
            UIMgr.Instance.dic_UIPanel[UIPanelType.EneryPanel].gameObject.SetActive(true);
            UIMgr.Instance.dic_UIPanel[UIPanelType.EneryPanel].GetComponent<RectTransform>().SetAsLastSibling();
            return;
        }
        // The scroll position is saved before leaving so the level list can be put back. Energy is
        // written before EnergyEvent so that listeners read the new value.
        PlayerPrefsMgr.Instance.SetLevelContentPosValue(LoadUIData.Instance.levelContentParent.localPosition.y);
        PlayerPrefsMgr.Instance.SetCurrentLevel(level);
        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() - 1);
        LoadUIData.Instance.EnergyEvent();
        // These static lists outlive scene loads, so they are emptied before Main is loaded.
        InitBall.box_List.Clear();
        InitBall.boxMaxHp_List.Clear();
        InitBall.bomb_List.Clear();
        SceneManager.LoadScene("Main");
    }
}

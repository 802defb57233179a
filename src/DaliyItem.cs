/*
 * Shows one day's check-in slot and grants its reward. DaliyPanelCon assigns daliy, then calls
 * OnSrart to set the background, day label, item image and amount from LoadUIData's image table.
 * HadDaliy, NoHadDaliy and PresentDaliy then swap the background sprite for the slot's state.
 * Reward writes the gain into PlayerPrefsMgr and raises the matching LoadUIData event so other
 * views refresh.
 */
using UnityEngine;
using UnityEngine.UI;
public class DaliyItem : MonoBehaviour
{
    public Daliy daliy;
    /// <summary>
    /// 第几天
    /// </summary>
    public Text dayid;
    /// <summary>
    /// 背景置灰
    /// </summary>
    public Image bg;
    /// <summary>
    /// 得到的物品图片
    /// </summary>
    public Image itemImg;
    /// <summary>
    /// 完成任务加载的图片
    /// </summary>
    [Header("准备签到图片")]
    public Sprite normalImg;
    [Header("已领取sprite")]
    public Sprite spriteHadRewardImg;

    [Header("准备签到图片")]
    public Sprite prepareImg;
    /// <summary>
    /// 领取的数量
    /// </summary>
    public Text txt_count;

    /// <summary>
    /// 最后一天的领取图标
    /// </summary>
    public Image imgHaveReward;
    /// <summary>
    /// Chooses what Reward pays out: diamonds when true, or the counter under key when false.
    /// </summary>
    public bool isDiamond = true;
    public string key;
    /// <summary>
    /// daliy must be assigned first, and both its image keys must exist in dic_Image, or the
    /// lookups fail.
    /// </summary>
    public void OnSrart()
    {
        bg.sprite = LoadUIData.Instance.dic_Image[daliy.id_Icon];

        // For example, dayid 3 gives "第3天".
        dayid.text = "第" + daliy.dayid.ToString() + "天";

        itemImg.sprite = LoadUIData.Instance.dic_Image[daliy.id_ItemImg];
        txt_count.text = "x" + daliy.addCount.ToString();
        imgHaveReward.gameObject.SetActive(false);
    }
    /// <summary>
    /// 签到过
    /// </summary>
    public void HadDaliy()
    {
        bg.sprite = spriteHadRewardImg;
        imgHaveReward.gameObject.SetActive(true);
    }
    /// <summary>
    /// 没有签到过
    /// </summary>
    public void NoHadDaliy()
    {
        bg.sprite = normalImg;
        imgHaveReward.gameObject.SetActive(false);
    }
    /// <summary>
    /// 当前要做的任务
    /// </summary>
    public void PresentDaliy()
    {
        bg.sprite = prepareImg;
    }

    /// <summary>
    /// The amount is addCount times multiple; for example, addCount 5 and multiple 2 adds 10.
    /// </summary>
    public void Reward(int multiple = 1)
    {
        if (isDiamond)
        {
            PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + daliy.addCount* multiple);
            LoadUIData.Instance.DiamondEvent();
        }
        else
        {
            // The count under key and the overall prop total both rise by the same amount, and
            // each write is followed by its own event.
            PlayerPrefsMgr.Instance.SetHasKeyValue(key, "", PlayerPrefsMgr.Instance.GetHasKeyValue(key, "") + daliy.addCount* multiple);
            LoadUIData.Instance.PropEvent();
            PlayerPrefsMgr.Instance.SetPropCount(PlayerPrefsMgr.Instance.GetPropCount() + daliy.addCount* multiple);
            LoadUIData.Instance.PropTotalEvent();
        }
    }
}

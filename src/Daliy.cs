/*
 * Serializable record for one day of the daily check-in: the reward's day number, two image keys,
 * amount and display text, filled from a table row by DaliyPanelCon and read by DaliyItem.
 */
using UnityEngine;
[System.Serializable]
public class Daliy
{
    /// <summary>
    /// taskId
    /// </summary>
    public string taskid;

    /// <summary>
    /// 第几天得奖励
    /// </summary>
    public int dayid;
    /// <summary>
    /// 背景
    /// </summary>
    public string id_Icon;
    /// <summary>
    /// 物品得图片
    /// </summary>
    public string id_ItemImg;
    /// <summary>
    /// 数量
    /// </summary>
    public int addCount;
    /// <summary>
    /// 要显示得数量
    /// </summary>
    public string txt_Btn;

    public Daliy() { }

    /// <summary>
    /// Arguments arrive in the row's column order 0 to 5; dayid and addCount are already converted
    /// to int by the caller.
    /// </summary>
    public Daliy(string taskid,  int dayid, string id_icon, string id_itemImg,  int addCount,string txt_btn)
    {
        this.taskid= taskid;
        this.dayid = dayid;
        this.id_Icon= id_icon;
        this.id_ItemImg = id_itemImg;
        this.addCount = addCount;
        this.txt_Btn = txt_btn;
    }
}

/*
 * Serializable description of one prop offer: image key, amount added, how it is obtained, its
 * price, two button sprite keys and the prop's name.
 */
using UnityEngine;
[System.Serializable]
public class Prop
{
    /// <summary>
    /// taskId
    /// </summary>
    public string taskId;
    /// <summary>
    /// 对应图片
    /// </summary>
    public string id_Icon;
    /// <summary>
    /// 增加道具得数量
    /// </summary>
    public int addProp;
    /// <summary>
    /// 获取方式
    /// </summary>
    public GetWay getWay;
    /// <summary>
    /// 获取方式对应得价格
    /// </summary>
    public int price;
    /// <summary>
    /// btn得sprite
    /// </summary>
    public string id_btn;
    /// <summary>
    /// btn2得sprite
    /// </summary>
    public string id_btn2;
    /// <summary>
    /// 道具名
    /// </summary>
    public string prop_Name;
    public Prop() { }

    /// <summary>
    /// getWay is cast to GetWay without any range check, so an unmatched number is stored as is.
    /// </summary>
    public Prop(string taskId,string id_Icon,int addProp,int getWay,int price,string id_btn,string id_btn2, string prop_Name)
    {
        this.taskId = taskId;
        this.id_Icon = id_Icon;
        this.addProp = addProp;
        this.getWay = (GetWay)getWay;
        this.price = price;
        this.id_btn = id_btn;
        this.id_btn2 = id_btn2;
        this.prop_Name = prop_Name;
    }
}

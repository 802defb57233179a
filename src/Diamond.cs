/*
 * Serializable description of one diamond offer: icon, text, how it is obtained, price, amount,
 * button sprites and price label. DiamondItem reads it to build and wire its button.
 */
using UnityEngine;
[System.Serializable]
public class Diamond 
{
    /// <summary>
    /// id
    /// </summary>
    public string id;
    /// <summary>
    /// 图标
    /// </summary>
    public string id_Icon;
    /// <summary>
    /// 说明
    /// </summary>
    public string illustrate;
    /// <summary>
    /// 获取方式
    /// </summary>
    public GetWay getWay;
    /// <summary>
    /// 价格
    /// </summary>
    public float money;
    /// <summary>
    /// 添加个数
    /// </summary>
    public int addCount;
    /// <summary>
    /// btn得sprite
    /// </summary>
    public string id_Btn;
    /// <summary>
    /// btn2得sprite
    /// </summary>
    public string id_Btn2;
    /// <summary>
    /// 显示价格得字符串
    /// </summary>
    public string moneyStr;

    public Diamond() { }
    /// <summary>
    /// The int m_getWay is cast straight to GetWay. The cast does not check the value, so a number
    /// with no matching member is kept as is and, in DiamondItem's switch, gets no button handler.
    /// </summary>
    public Diamond( string m_id,string  m_id_Icon,string m_illustrate,int m_getWay,float m_money,int m_addCount, string m_id_Btn, string m_id_Btn2,string  m_moneyStr)
    {
        id = m_id;
        id_Icon = m_id_Icon;
        illustrate = m_illustrate;
        getWay = (GetWay)m_getWay;
        money = m_money;
        addCount = m_addCount;
        id_Btn = m_id_Btn;
        id_Btn2 = m_id_Btn2;
        moneyStr = m_moneyStr;

    }
}

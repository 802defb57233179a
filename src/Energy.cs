/*
 * Serializable description of one energy offer: icon, energy gained, how it is obtained, price,
 * button sprites and button text. EnergyPanelCon builds one from each table row and passes it to
 * an EnergyItem.
 */
using UnityEngine;
[System.Serializable]
public class Energy  
{
    /// <summary>
    /// 体力得id
    /// </summary>
    public string id;

    public string id_Icon;

    /// <summary>
    /// 增加多少体力
    /// </summary>
    public int addEnergy;
    /// <summary>
    /// 购买方式
    /// </summary>
    public GetWay getWay;
    /// <summary>
    /// 购买所需得钱
    /// </summary>
    public int price;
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
    public string btnText;
    public Energy( ) { }
    /// <summary>
    /// getWay is cast to GetWay without checking it. price is the diamond cost that EnergyItem
    /// charges when getWay is diamond.
    /// </summary>
    public Energy(string id, string id_Icon, int addEnergy, int getWay, int price, string id_Btn, string id_Btn2, string btnText)
    {
        this.id = id;
        this.id_Icon = id_Icon;
        this.addEnergy = addEnergy;
        this.getWay = (GetWay)getWay;
        this.price = price;
        this.id_Btn = id_Btn;
        this.id_Btn2 = id_Btn2;
        this.btnText = btnText;
    }
}

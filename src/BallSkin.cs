using UnityEngine;

/// <summary>
/// Serializable so Unity can store and show it in the inspector.
/// </summary>
[System.Serializable]
public class BallSkin
{
    /// <summary>
    /// 球类型的皮肤任务表id
    /// </summary>
    public string taskId;

    /// <summary>
    /// 用于显示皮肤的图片
    /// </summary>
    public string id_Icon;
    /// <summary>
    /// 皮肤的名字
    /// </summary>
    public string skin_Name;
    /// <summary>
    /// 皮肤预制体名字
    /// </summary>
    public string id_Ball;
    /// <summary>
    /// 获取方式
    /// </summary>
    public GetWay getWay;
    /// <summary>
    /// 皮肤价格
    /// </summary>
    public int price;
    /// <summary>
    /// 按钮的图片
    /// </summary>
    public string id_btn;
    /// <summary>
    /// 按钮喜爱的图片
    /// </summary>
    public string id_btn2;

    /// <summary>
    /// id_btn2的size
    /// </summary>
    public string imgScale;
    /// <summary>
    /// 按钮的文字
    /// </summary>
    public string txtbtn;
    /// <summary>
    /// Fields keep their defaults: null strings and price 0.
    /// </summary>
    public BallSkin()
    {

    }
    public BallSkin(string taskid, string id_Icon, string skin_Name, string id_Ball, int getWay, int price, string id_btn, string id_btn2, string imgScale, string txtbtn)
    {
        this.taskId = taskid;
        this.id_Icon = id_Icon;
        this.skin_Name = skin_Name;
        this.id_Ball = id_Ball;
        // Any int is accepted. A value with no named GetWay member is kept as is.
        this.getWay = (GetWay)getWay;
        this.price = price;
        this.id_btn = id_btn;
        this.id_btn2 = id_btn2;
        this.imgScale = imgScale;
        this.txtbtn = txtbtn;
    }
}

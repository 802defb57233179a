using UnityEngine;
using UnityEngine.UI;

public class PropIntroducePanel : UIPanel
{
    public propIntroduceItem propIntroduceitem;

    [Header("父物体")]
    public RectTransform scollViewParent;
    public Button btn_Close;
    
    public override void OnStart()
    {
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
    }

    void ListenerClose()
    {
        gameObject.SetActive(false);
    }

    private void LoadData()
    {
        string[,] array = MainGameLoadData.Instance.propIntroduce;
        int row = array.GetLength(0);
        int column = array.GetLength(1);
        string id_icon, skin_name, id_1, id_2;

        // Rows 0–2 are headers; columns are task id, icon, name and introduction, passed in that
        // order.
        for (int i = 3; i < row; i++)
        {
            id_icon = array[i, 0];
            skin_name = array[i, 1];
            id_1 = array[i, 2];
            id_2 = array[i, 3];
            PropIntroduce item_introduce = new PropIntroduce(id_icon, skin_name, id_1, id_2);
            propIntroduceItem item = Instantiate<propIntroduceItem>(propIntroduceitem, scollViewParent);
            item.propIntroduce = item_introduce;
            item.OnStart();
        }
    }

}

/*
 * Panel that lists prop descriptions. OnStart wires the close button, then builds one
 * propIntroduceItem per data row of MainGameLoadData's propIntroduce table under the scroll view
 * parent. Closing only deactivates the panel object, so the built items remain.
 */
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
        string tastId, id_Icon, name, introduce;

        // Rows 0–2 are headers; columns are task id, icon, name and introduction, passed in that
        // order.
        for (int i = 3; i < row; i++)
        {
            tastId = array[i, 0];
            id_Icon = array[i, 1];
            name = array[i, 2];
            introduce = array[i, 3];
            PropIntroduce item_introduce = new PropIntroduce(tastId, id_Icon, name, introduce);
            propIntroduceItem item = Instantiate<propIntroduceItem>(propIntroduceitem, scollViewParent);
            // The data must be assigned before OnStart, which reads it to fill the item.
            item.propIntroduce = item_introduce;
            item.OnStart();
        }
    }

}

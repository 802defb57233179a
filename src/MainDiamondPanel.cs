/*
 * Panel that lists diamond offers from MainGameLoadData's diamondArray and shows the stored
 * diamond count. OnStart sets the count, hooks up the close button, builds one MainDiamondItem per
 * data row and subscribes to diamondEvent; OnDestroy removes that subscription. Closing only
 * deactivates the panel, so its items and its subscription remain until it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainDiamondPanel : UIPanel
{
    public Text txt_Diamond;

    [Header("关闭按钮")]
    public Button btn_Close;


    [Header("ScrowView得父物体")]
    public RectTransform itemParent;

    [Header("预制体diamondItem")]
    public MainDiamondItem diamondItem;
    public override void OnStart()
    {
        txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
        //关联钻石通知
        MainGameLoadData.Instance.diamondEvent += OnDiamondEvent;

    }

    void OnDestroy()
    {
        MainGameLoadData.Instance.diamondEvent -= OnDiamondEvent;
    }



    /// <summary>
    /// 接收钻石事件
    /// </summary>
    public void OnDiamondEvent()
    {
        txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }

    //关闭得监听
    public void ListenerClose()
    {
        gameObject.SetActive(false);
    }


    private void LoadData()
    {
        string[,] array = MainGameLoadData.Instance.diamondArray;

        int rows = array.GetLength(0);

        string id, id_Icon, illustrate;
        int getWay;
        float money;
        int addCount;
        string id_Btn, id_Btn2, moneyStr;
        // Reading starts at row 3. Columns 0 to 8 go in order to the Diamond constructor, and
        // column 4 is parsed as a double and then narrowed to float. A cell that does not parse
        // throws, and the remaining rows are not built.
        for (int i = 3; i < rows; i++)
        {
            id = array[i, 0];
            id_Icon = array[i, 1];
            illustrate = array[i, 2];
            getWay = System.Convert.ToInt32(array[i, 3]);
            money = (float)System.Convert.ToDouble(array[i, 4]);
            addCount = System.Convert.ToInt32(array[i, 5]);
            id_Btn = array[i, 6];
            id_Btn2 = array[i, 7];
            moneyStr = array[i, 8];

            Diamond diamond = new Diamond(id, id_Icon, illustrate, getWay, money, addCount, id_Btn, id_Btn2, moneyStr);
            MainDiamondItem mainDiamondItem = Instantiate(diamondItem, itemParent);
            // diamond is assigned before OnStart because OnStart reads every display value from
            // it.
            mainDiamondItem.diamond = diamond;
            mainDiamondItem.OnStart();


        }

    }
}

/*
 * Panel that lists energy offers built from the energyArray table and shows the current energy
 * count. OnStart fills in the count, hooks up the close button, creates one EnergyLevelItem per
 * data row and subscribes to the energy event. OnDestroy unsubscribes, so the event keeps no
 * destroyed panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyLevelPanel : UIPanel
{

    public Text txt_EnergyCount;

    [Header("关闭按钮")]
    public Button btn_Close;

    [Header("父物体")]
    public RectTransform scollViewParent;

    public Text energyCount;
    public EnergyLevelItem energyItem;
    public override void OnStart()
    {
        energyCount.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
        // Listeners and items are added on every call, so OnStart is meant to run once per panel.
        btn_Close.onClick.AddListener(ListenerClose);
        LoadData();
        MainGameLoadData.Instance.energyEvent += OnEnergyCountEvent;
    }


    public void OnDestroy()
    {
        MainGameLoadData.Instance.energyEvent -= OnEnergyCountEvent;
    }



    public void OnEnergyCountEvent()
    {
        energyCount.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }

    //关闭得监听
    public void ListenerClose()
    {
        gameObject.SetActive(false);
    }


    private void LoadData()
    {

        string[,] array = MainGameLoadData.Instance.energyArray;

        int rows = array.GetLength(0);

        string id, id_Icon, id_Btn2;
        int addEnergy;
        int getWay;
        int price;
        string id_Btn;
        string btnText;

        // Reading starts at row 3, so the first three rows are never used. Columns 0 to 7 go in
        // order to the Energy constructor. A numeric cell that does not parse makes
        // Convert.ToInt32 throw, and the remaining rows are not built.
        for (int i = 3; i < rows; i++)
        {
            id = array[i, 0];
            id_Icon = array[i, 1];
            addEnergy = System.Convert.ToInt32(array[i, 2]);
            getWay = System.Convert.ToInt32(array[i, 3]);
            price = System.Convert.ToInt32(array[i, 4]);
            id_Btn = array[i, 5];
            id_Btn2 = array[i, 6];
            btnText = array[i, 7];

            Energy energy = new Energy(id, id_Icon, addEnergy, getWay, price, id_Btn, id_Btn2, btnText);
            // Each item receives its energy before OnStart, because OnStart reads every value from
            // it.
            EnergyLevelItem energyLevel = Instantiate(energyItem, scollViewParent);
            energyLevel.energy = energy;
            energyLevel.OnStart();
        }
    }
}

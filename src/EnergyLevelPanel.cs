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
        int cols = array.GetLength(1);

        string id, id_Btn, btn2;
        int addEnergy;
        int price;
        int getWay;
        string btnText;
        string description;

        for (int i = 3; i < rows; i++)
        {
            id = array[i, 0];
            id_Btn = array[i, 1];
            addEnergy = System.Convert.ToInt32(array[i, 2]);
            price = System.Convert.ToInt32(array[i, 3]);
            getWay = System.Convert.ToInt32(array[i, 4]);
            btnText = array[i, 5];
            btn2 = array[i, 6];
            description = array[i, 7];

            Energy energy = new Energy(id, id_Btn, addEnergy, price, getWay, btnText, btn2, description);
            EnergyLevelItem energyLevel = Instantiate(energyItem, scollViewParent);
            energyLevel.energy = energy;
            energyLevel.OnStart();
        }
    }
}

/*
 * Drives one in-level prop button. A tap spends one stored unit of the prop if any remain,
 * otherwise the prop's diamond price, and PropEffect then applies the effect picked by the prop's
 * LevelPropEffect value. The effects reach into InitBall's grid and box list, GameManager's balls
 * and bricks, and the object pool. The fly effect works in two steps: it records the target row in
 * rowDestory and spawns an airship holding FlyCallBack, which clears that row when invoked.
 * LevelProp carries one table row's data into the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelPropItem : MonoBehaviour
{
    public LevelProp levelProp;
    public Image imgItem;
    public Button btn_LevelProp;
    public Text txt_Price;
    public GameObject diamond;
    public Text txt_propCount;
    /// <summary>
    /// Cached stored count for this prop, reloaded by InitPropCount; SetDiamondCount reads it to
    /// choose between stock and diamonds.
    /// </summary>
    public int prop_Count;

    /// <summary>
    /// Row cleared by FlyCallBack; it starts at 25 and is overwritten by the fly effect before the
    /// airship receives the callback.
    /// </summary>
    private int rowDestory=25;
    public void OnStart()
    {
        imgItem.sprite = MainGameLoadData.Instance.dic_Image[levelProp.m_id_Icon];
        // The price label is set once; InitPropCount decides whether the price or the stock count
        // is visible.
        txt_Price.text = "x"+levelProp.m_price;
        btn_LevelProp.onClick.AddListener(ListenerProp);
        InitPropCount();
    }

    public void ListenerProp()
    {
        SetDiamondCount();
    }

    private void FlyCallBack()
    {
        for (int i = 0; i < UtilPath.col; i++)
        {
            // Only cells that exist, are in play and whose monster is affected take the 100000
            // damage.
            if (InitBall.instance.all_Item[rowDestory,i] != null && InitBall.instance.all_Item[rowDestory, i].GetComponent<Item>().isPartInGmae && InitBall.instance.all_Item[rowDestory,i].GetComponent<Item>().monster.affect)
            {
                InitBall.instance.all_Item[rowDestory, i].GetComponent<Item>().Damage(100000);
            }
        }
    }

    private void PropEffect()
    {
        switch (levelProp.m_Effect)
        {
            case LevelPropEffect.rocket:  //火箭炮效果
                // Random.Range with ints excludes the upper bound, so the roll is 20–34 percent of
                // the highest box HP, truncated, plus 1; e.g. max HP 200 and a roll of 25 give 50
                // + 1 = 51.
                int damageValue = (int)(GameManager.Instance.MaxHP(InitBall.boxMaxHp_List) * (UnityEngine.Random.Range(20, 35) / 100f))+1;

                GameObject[] box= InitBall.boxMaxHp_List.ToArray();
                int length = box.Length;
                for (int i = 0; i < length; i++)
                {
                    // Every box in the list that is in play and whose monster is not marked miss
                    // takes the same damage.
                    if (box[i].GetComponent<Item>().isPartInGmae && !box[i].GetComponent<Item>().monster.miss)
                    {
                        box[i].GetComponent<Item>().Damage(damageValue);
                    }
                }
                //刷新警报器
                GameManager.Instance.CalcWaring();
                break;
            case LevelPropEffect.fly:   //飞行器效果

                // Rows are scanned from 29 down to 13 and columns left to right. The first
                // in-play, affected cell picks the row, and the return means at most one airship
                // per use. If no cell matches, nothing happens.
                for (int i = 29; i >=13 ; i--)
                {
                    for (int j = 0; j < UtilPath.col; j++)
                    {
                        if (InitBall.instance.all_Item[i,j]!=null&& InitBall.instance.all_Item[i, j].GetComponent<Item>().isPartInGmae && InitBall.instance.all_Item[i,j].GetComponent<Item>().monster.affect)
                        {
                            rowDestory = i;
                            GameObject fe= MonoSingleton<GameObjectPools>.instance.CreateObject("FeiDie", Resources.Load<GameObject>("Effect/Airship") ,new Vector3(3.13f,0.34f,-3.85f),Quaternion.identity);
                            fe.GetComponent<PropAirShip>().OnInitCallBack(FlyCallBack);
                            fe.GetComponent<PropAirShip>().PlayerAnimator();
                            // The airship takes the z position of the found cell so it lines up
                            // with that row.
                            fe.GetComponent<PropAirShip>().z = InitBall.instance.all_Item[i, j].transform.position.z;
                            Debug.LogFormat("消除了{0}行", rowDestory);
                            //刷新警报器
                            GameManager.Instance.CalcWaring();
                            return;
                        }
                    }                 
                }               
                break;
            case LevelPropEffect.addBall:  //增加小球
                

                // Twenty balls come from the pool at the launch position; the displayed count is
                // updated after each add, so it ends at the full list size.
                for (int i = 0; i < 20; i++)
                {
                    
                    GameObject ball = MonoSingleton<GameObjectPools>.instance.CreateObject("Ball", GameManager.Instance.ball_Prefab.gameObject, GameManager.Instance.ori_Pos.position, Quaternion.identity);
                    
                    GameManager.Instance.ball_List.Add(ball.GetComponent<ShootPellet>());
                    GameManager.Instance.UpdateBallCount(GameManager.Instance.ball_List.Count);
                }
                GameManager.Instance.propBallCount += 20;

                // ChangeBallSkin runs only after all the new balls are in ball_List.
                GameManager.Instance.ChangeBallSkin();
                break;
            case LevelPropEffect.ironBrick:   //补底砖块
                Debug.Log(GameManager.Instance.ori_Pos.position.x);
                // Exactly one iron brick is active afterwards: a launch position at x ≤ 0 turns on
                // the right brick, and any positive x turns on the left one.
                if (GameManager.Instance.ori_Pos.position.x <= 0)
                {
                    GameManager.Instance.rightIronBrick.SetActive(true);
                    GameManager.Instance.leftIronBrick.SetActive(false);
                }
                else
                {
                    GameManager.Instance.leftIronBrick.SetActive(true);
                    GameManager.Instance.rightIronBrick.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    private void SetDiamondCount()
    {
        if (prop_Count > 0)  //说明存在相应的道具  不扣降钻石数量 只是减少道具数量
        {
            // Stock is spent before diamonds: with 2 stored units this writes 1 and lowers the
            // overall prop total by one, then the effect runs and the display reloads.
            PlayerPrefsMgr.Instance.SetHasKeyValue("prop", levelProp.m_taskId.ToString(), prop_Count-1);
            PlayerPrefsMgr.Instance.SetPropCount(PlayerPrefsMgr.Instance.GetPropCount() - 1);
            PropEffect();
            InitPropCount();
        }
        else
        {
            // Diamonds equal to the price are enough. The diamond label on uIPanels[1] is updated
            // directly, and the stock count is left as it was.
            if (PlayerPrefsMgr.Instance.GetDiamondCount() >= levelProp.m_price)
            {
                //改变钻石数量
                PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - levelProp.m_price);
                                
                MainGameLoadData.Instance.uIPanels[1].GetComponent<MainDiamondPanel>().txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();

                //道具效果生效
                PropEffect();
            }
            else
            {
                Debug.Log("钻石数量不足");
                // With too few diamonds no effect runs, and uIPanels[1] is shown instead.
                MainGameLoadData.Instance.uIPanels[1].gameObject.SetActive(true);
            }
        }       
    }

    //初始化道具的数量
    private void InitPropCount()
    {
        prop_Count = PlayerPrefsMgr.Instance.GetHasKeyValue("prop", levelProp.m_taskId.ToString());
        txt_propCount.text = "x"+ prop_Count.ToString();
        // A positive count shows "xN" in place of the diamond icon; at zero the diamond price
        // shows again.
        if (prop_Count > 0)
        {
            diamond.gameObject.SetActive(false);
            txt_propCount.gameObject.SetActive(true);          
        }
        else
        {
            diamond.gameObject.SetActive(true);
            txt_propCount.gameObject.SetActive(false);
        }
    }
}

[System.Serializable]
public class LevelProp
{
    public string m_taskId;
    public string m_id_Icon;
    public string m_name;
    public  LevelPropEffect m_Effect;
    public int m_price;

    public LevelProp()
    {
    }

    public LevelProp(string taskid,string id_Icon,string name,int effect,int price)
    {
        m_taskId = taskid;
        m_id_Icon = id_Icon;
        m_name = name;
        // The cast accepts any integer; a value with no matching LevelPropEffect member reaches
        // PropEffect's default branch and does nothing.
        m_Effect =(LevelPropEffect) effect;
        m_price = price;
    }
}

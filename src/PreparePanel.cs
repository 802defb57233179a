/*
 * Shows the pre-game panel with the current level and lets the player open skin selection, start
 * the game or add ten extra balls. Awake hands the panel to the object pool for removal after
 * hideTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class PreparePanel : MonoBehaviour
{
    public Button btn_SelectSkin, btn_BeginGame, btn_ViewMovie;
    public GameObject selectBallPanel;
    [HideInInspector]
    public float hideTime = 1.5f;
    public Text txtLevel;
    private void Awake()
    {
        txtLevel.text = PlayerPrefsMgr.Instance.GetCurrentLevel().ToString();
        MonoSingleton<GameObjectPools>.instance.MyDestory(gameObject, hideTime);
    }
	private void Start()
	{
        btn_SelectSkin.onClick.AddListener(ListenerSelectSkin);
        btn_BeginGame.onClick.AddListener(ListenerBeginGame);
        btn_ViewMovie.onClick.AddListener(ListenerAddBall);
	}




    void ListenerSelectSkin()
    {
        selectBallPanel.SetActive(true);
    }

    void ListenerBeginGame()
    {
        gameObject.SetActive(false);
    }

    public void ListenerAddBall()
    {
        // Each ball is taken from the pool at the origin point and added to the game's list, and
        // the count display is refreshed. The skin is applied once after the loop, and the button
        // is disabled so the bonus can be taken only once per panel.
        for (int i = 0; i < 10; i++)
        {
            GameObject tmp_Ball = MonoSingleton<GameObjectPools>.instance.CreateObject
                ("Ball", GameManager.Instance.ball_Prefab.gameObject, GameManager.Instance.ori_Pos.position, Quaternion.identity);
            GameManager.Instance.ball_List.Add(tmp_Ball.GetComponent<ShootPellet>());
            GameManager.Instance.UpdateBallCount(GameManager.Instance.ball_List.Count);
        }
        GameManager.Instance.ChangeBallSkin();
        btn_ViewMovie.interactable = false;
    }




}

/*
 * Wires the in-game HUD buttons in Awake to handlers that play a button sound through VideoMgr,
 * log an event through LanlaFenSdk, and then open a panel or act on GameManager. The skin,
 * introduction and watch-video buttons act only while GameManager.Instance.endOfTurn is true.
 * Pausing freezes the game by setting Time.timeScale to 0. The watch-video button requests a
 * rewarded ad and passes VideoPlayOver as its callback, which adds ten pooled balls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class GameBtn : MonoBehaviour
{
    [Header("回收小球按钮")]
    [SerializeField] private Button collect_Ball;
    public Text currentLevel;
    public GameObject pausePanel;
    public Button btn_SelectSkin;//选皮肤
    public Button btn_Introduce;//介绍
    public Button stopBtn;//暂停
    public Button stopViewVideoAddball;
    public GameObject selectballSkinPanel;
    public GameObject preparePanel;
    public GameObject introducePanel;
    private bool addBall;
    private void Awake()
    {
      // Listeners are attached in Awake, so every serialized button must be assigned in the scene
      // beforehand; an unassigned one throws here.
      btn_SelectSkin.onClick.AddListener(ListenerSelectSkin);
      btn_Introduce.onClick.AddListener(ListenerIntroduce);
      collect_Ball.onClick.AddListener(CollectBall);
      stopBtn.onClick.AddListener(StopGame);
      stopViewVideoAddball.onClick.AddListener(ListenerAddBall);
        preparePanel.SetActive(true);
      // WUJIN picks the label: when false it shows "Level " plus the saved level, so level 3 reads
      // "Level 3"; when true it shows a fixed text with no number.
      if (InitBall.instance.WUJIN == false)
      {
          
          currentLevel.text= "Level " + PlayerPrefsMgr.Instance.GetCurrentLevel();
      }
      else
      {
          currentLevel.text= "无尽";
      }
      
      
      
    }

    private void  CollectBall()
    {
        
        VideoMgr.Instance.PlayVideo("按钮",0.5f,1f);
        GameManager.Instance.CollectBall(true);
        LanlaFenSdk.onEvent("在游戏场景","点击了回收球按钮");
    }

    public void StopGame()
    {
        LanlaFenSdk.onEvent("在游戏场景","打开了暂停界面");
        InitNORROTIX.Instance.Btn_showBanner1();
        VideoMgr.Instance.PlayVideo("按钮",0.5f,1f);
        pausePanel.SetActive(true);
        // A timeScale of 0 stops all scaled time; nothing in this class sets it back.
        Time.timeScale = 0f;
    }
    public void ListenerSelectSkin()
    {
        // Outside endOfTurn the tap does nothing and logs nothing.
        if (GameManager.Instance.endOfTurn)
        {
            LanlaFenSdk.onEvent("在游戏场景","打开了球选择皮肤界面");
            selectballSkinPanel.SetActive(true);
        }
    }
    public void ListenerIntroduce()
    {
        if (GameManager.Instance.endOfTurn)
        {
            LanlaFenSdk.onEvent("在游戏场景","打开了道具介绍界面");
            introducePanel.gameObject.SetActive(true);
        }
    }
    private void OnApplicationPause(bool pause)
    {
       
    }
    
    
                
                //增加小球监听方法 
                private void ListenerAddBall()
                {
                    if (GameManager.Instance.endOfTurn)
                    {

                        // Disabled before the ad is requested so repeated taps cannot start
                        // several videos; this class never enables it again.
                        stopViewVideoAddball.interactable = false;
                        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
                       LanlaFenSdk.onEvent("在游戏场景点击了观看视频加球按钮","第"+GameManager.Instance.bout+"回合"+"点击了观看视频加球");
                    }
                }
                private void  VideoPlayOver()
                {
                    stopViewVideoAddball.interactable = false;
                    addBall = true;
                     // Each of the 10 passes takes a ball from the pool at ori_Pos, adds it to
                     // ball_List and refreshes the count, so starting from 5 balls the counter
                     // steps through 6 to 15.
                     for (int i = 0; i < 10; i++)
                     {			//对象池中取出小球
                                     GameObject ball =
                                         MonoSingleton<GameObjectPools>.instance.CreateObject("Ball",
                                             GameManager.Instance.ball_Prefab.gameObject,
                                             GameManager.Instance.ori_Pos.position, Quaternion.identity);
                                     //将小球添加到集合中
                                     GameManager.Instance.ball_List.Add(ball.GetComponent<ShootPellet>());
                                     //更新UI中小球的数量
                                     GameManager.Instance.UpdateBallCount(GameManager.Instance.ball_List.Count);
                     }
        
                     // Runs after the loop, so all ten new balls are already in ball_List.
                     GameManager.Instance.ChangeBallSkin();
                }
    
    
    
}

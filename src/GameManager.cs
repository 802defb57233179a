/*
 * Runs one level of a ball-launching brick game as a scene-wide singleton. Awake builds the pooled
 * balls, applies the stored skin, and sets up the camera, the score tween and the time scale.
 * Update reads a mouse release to aim and start a turn. FixedUpdate checks for a win or a fail,
 * swaps the panels, and speeds up time while balls fly. CollectBall halts every ball and sends it
 * home, and CallBack then either declares a win when no boxes remain or moves the board on: it
 * raises events, reveals row currentRow and checks rows 27–29. Other code shares state through the
 * static Instance and the static lists on InitBall.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Signature of DropEvent; CallBack raises it with 0.26f when isDrop is true, after the row-28 and
/// row-29 checks.
/// </summary>
public delegate void CallBackHandler(float vall);
/// <summary>
/// Signature of activatedNext; AddBallFunc raises it with no arguments.
/// </summary>
public delegate void ActivatedNext();

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// 回合是否结束
    /// </summary>
    [Header("回合是否结束")]
    public bool endOfTurn = true;
    /// <summary>
    /// Set in Awake to the GameManager that woke last. Several methods here read and write fields
    /// through it rather than through this.
    /// </summary>
    private static GameManager instance;
    public static GameManager Instance { get { return instance; } }
    /// <summary>
    /// 小球发射位置原点
    /// </summary>
    [Header("小球发射位置原点")]
    public Transform ori_Pos;
    /// <summary>
    /// Ball发射方向
    /// </summary>
    [Header("Ball发射方向")]
    public Vector3 fire_Dir;
    /// <summary>
    /// 小球加速时间间隔
    /// </summary>
    [Header("小球加速时间间隔")]
    public float acc_Time = 5;
    /// <summary>
    /// Reset to ball_InitSpeed in Awake and on every shot, and set to 0 by CollectBall.
    /// </summary>
    [HideInInspector]
    public float ball_Speed;
    /// <summary>
    /// 每轮小球的初始速度
    /// </summary>
    [Header("每轮小球的初始速度")]
    [Space(10f)]
    public float ball_InitSpeed;
    /// <summary>
    /// Awake fills this with ball_Count pooled balls. A ball's index sets its launch delay
    /// (spawnTimer * i), and CallBack removes propBallCount balls from its end.
    /// </summary>
    public List<ShootPellet> ball_List = new List<ShootPellet>();
    /// <summary>
    /// Zeroed by both CollectBall and CallBack.
    /// </summary>
    public int currentCount;
    public RectTransform m_UIRoot;
    public RectTransform img_Diamond;
    public RectTransform UICenter;
    /// <summary>
    /// Ray and hit are reused by ShootBall for the screen-to-world ray.
    /// </summary>
    private Ray ray;
    private RaycastHit hit;
    public ShootPellet ball_Prefab;
    /// <summary>
    /// Read only in Awake, as the number of balls to create.
    /// </summary>
    public int ball_Count;
    /// <summary>
    /// 是否可以重置发射点
    /// </summary>
    [Header("是否可以重置发射点")]
    public bool resetOri_Pos;
    /// <summary>
    /// UI rect that UpdateNamePosition places over the launch point to show the ball count.
    /// </summary>
    public RectTransform txt_ballPos;
    public Text txt_ball_Count;
    public GameObject effect;
    /// <summary>
    /// ball生成间隔时间
    /// </summary>
    [Header("ball生成间隔时间")]
    public float spawnTimer = .08f;
    public GameObject pz_Effect;
    /// <summary>
    /// Shown in diamondTextCount once, in Awake.
    /// </summary>
    public int diamondCount;
    public Text diamondTextCount;
    /// <summary>
    /// Created in Awake; its animation plays on speed_Image at each time-scale step.
    /// </summary>
    SpeedUp speedUp;
    public Image speed_Image;
    /// <summary>
    /// Seconds since the last speed step. FixedUpdate holds it at 0 between turns, so each turn
    /// counts from its shot.
    /// </summary>
    public float timer = 0;
    /// <summary>
    /// Once gameFail or gameWon is set, Update takes no shots and FixedUpdate stops after
    /// JudgeGameState.
    /// </summary>
    public bool gameFail;
    public bool gameWon;
    public GameObject panel_Won;
    public GameObject panel_Fail;
    /// <summary>
    /// 是否精确检测碰撞
    /// </summary>
    [Header("是否精确检测碰撞")]
    public bool isStandard = true;
    /// <summary>
    /// 三星最少得分
    /// </summary>
    [Header("三星最少得分")]
    public int score_Total;
    /// <summary>
    /// 本局得分
    /// </summary>
    [Tooltip("本局得分")]
    public int endOfTurn_Score;
    [Header("分数显示")]
    public Text scoreTxt;
    /// <summary>
    /// Start value of the next score tween. It moves to endOfTurn_Score each time a tween is
    /// queued.
    /// </summary>
    public int m_oldScore = 0;
    /// <summary>
    /// Kept alive with auto-kill off so IncreaseScore can append further tweens to it.
    /// </summary>
    private Sequence mScoreSequence;
    /// <summary>
    /// Zeroed on each shot.
    /// </summary>
    public int endOfTurn_Count;
    /// <summary>
    /// 游戏进度
    /// </summary>
    [RangeAttribute(0.2f, 2f)]
    [Header("游戏进度")]
    public float gameScale = 1f;
    /// <summary>
    /// 小球碰撞的射线长度
    /// </summary>
    [Header("小球碰撞的射线长度")]
    public float length;
    /// <summary>
    /// 收球面板
    /// </summary>
    [Header("收球面板")]
    public GameObject collectPanel;
    /// <summary>
    /// 道具面板
    /// </summary>
    [Header("道具面板")]
    public GameObject levelPropPanel;
    public int littlePZEffectCount;
    public int flashEffectCount;
    /// <summary>
    /// Highest HP in InitBall.boxMaxHp_List. CallBack recomputes it and passes it to every box's
    /// BoxChangeColor.
    /// </summary>
    public int maxHp;
    /// <summary>
    /// Created in Awake; its dic_ballSkin maps skin ids to sprites and must hold the default id
    /// "46".
    /// </summary>
    BallSkinMgr ballSkinMgr;
    /// <summary>
    /// 测试专用是否道具
    /// </summary>
    [Space(15f)]
    [Header("测试专用是否道具")]
    public bool isDisPlayPropTest;
    /// <summary>
    /// 发射角度
    /// </summary>
    [Header("发射角度")]
    public float angle;
    /// <summary>
    /// Limits which layers the screen ray in ShootBall can hit.
    /// </summary>
    public LayerMask layerMask;
    /// <summary>
    /// 路径最低得显示Z得坐标
    /// </summary>
    [Header("路径最低得显示Z得坐标")]
    public float maxZ;
    /// <summary>
    /// Aim point. In the lower half it is where the clamped ray from ori_Pos lands; in the upper
    /// half it is the tap point unless the angle is clamped.
    /// </summary>
    public Vector3 hitPos;
    /// <summary>
    /// 使用道具加球的个数
    /// </summary>
    [Header("使用道具加球的个数")]
    public int propBallCount;
    /// <summary>
    /// Result of the second ray, cast from the launch origin in ShootBall.
    /// </summary>
    RaycastHit raycastHit;
    /// <summary>
    /// Incremented on every shot and reported as the round count on failure.
    /// </summary>
    public int bout;
    /// <summary>
    /// UI_Camera and ui_Canvas turn world positions into canvas coordinates in UpdateNamePosition.
    /// </summary>
    [SerializeField]
    private Camera UI_Camera;
    [SerializeField]
    private Canvas ui_Canvas;
    /// <summary>
    /// 小球数量UI偏移
    /// </summary>
    [Header("小球数量UI偏移")]
    public Vector3 offset;//Ui显示修正
    /// <summary>
    /// Whole seconds of play, cut from calcGameTime; 12.7 s gives 12.
    /// </summary>
    public float currentGameTime;
    private float calcGameTime;
    /// <summary>
    /// Set by IsCalcCanDrop from the contents of row 29.
    /// </summary>
    public bool isDisPlayWaring;
    public WaringAni waringAni;
    public bool isCanflickertwo;
    /// <summary>
    /// 道具砖块左边
    /// </summary>
    [Header("道具砖块左边")]
    public GameObject leftIronBrick;
    /// <summary>
    /// 道具钻块右边
    /// </summary>
    [Header("道具钻块右边")]
    public GameObject rightIronBrick;
    /// <summary>
    /// Row index in InitBall.instance.all_Item that ShowLastRowBrick reveals; the danger checks use
    /// fixed rows 27, 28 and 29.
    /// </summary>
    public int currentRow = 12;

    /// <summary>
    /// 初始化mScoreSequence
    /// </summary>
    private void MScoreSequenceInit()
    {
        // The sequence is built once here. MScoreSequenceInit must run before IncreaseScore, which
        // appends to it.
        mScoreSequence = DOTween.Sequence();
        // With auto-kill off the sequence survives completion, so later Append calls still have an
        // object to work on.
        mScoreSequence.SetAutoKill(false);
        // Tweens from the old to the new score over one second. Each value is floored so the text
        // shows whole numbers, e.g. 0 then 1 up to 35.
        mScoreSequence.Append(DOTween.To(value =>
        {
            double s = System.Math.Floor(value);
            scoreTxt.text = s.ToString();
        }, m_oldScore, endOfTurn_Score, 1.0f));
        // Stores the target so the next tween starts where this one ends.
        m_oldScore = endOfTurn_Score;
    }
    /// <summary>
    /// 分数相加
    /// </summary>
    public void IncreaseScore()
    {
        // Appended to the same sequence, so score tweens play one after another at half a second
        // each. Append returns the sequence, so SetEase applies to the whole sequence.
        mScoreSequence.Append(DOTween.To(value =>
        {
            double s = System.Math.Floor(value);
            scoreTxt.text = s.ToString();
        }, m_oldScore, endOfTurn_Score, 0.5f))
        .SetEase(Ease.OutSine);
        m_oldScore = endOfTurn_Score;
    }


    public event CallBackHandler DropEvent;
    public event ObstacleBrickHandle ObstacleBrickEvent;
    /// <summary>
    /// Raises ObstacleBrickEvent with no null check, so a handler must be attached before CallBack
    /// runs.
    /// </summary>
    public void ObstacleBrick()
    {
        ObstacleBrickEvent();
    }
    public event ActivatedNext activatedNext;
    /// <summary>
    /// Like ObstacleBrick, this needs at least one subscriber to activatedNext before CallBack
    /// calls it.
    /// </summary>
    public void AddBallFunc()
    {
        activatedNext();
    }



    /// <summary>
    /// Raised by CallBack right after AddBallFunc, again with no null check.
    /// </summary>
    public event ObstacleBrickHandle WUJINEvent;

    /// <summary>
    /// 抓取List中最大的HP
    /// </summary>
    /// <param name="boxMaxHpList"></param>
    /// <returns></returns>
    public int MaxHP(List<GameObject> boxMaxHpList)
    {
        // With no tracked boxes the result is 0.
        if (boxMaxHpList.Count <= 0)
        {
            return 0;
        }
        else
        {
            // Linear scan for the largest HP; HPs of 3, 9 and 5 give 9. Every entry must carry an
            // Item component.
            int maxValue = boxMaxHpList[0].GetComponent<Item>().HP;
            for (int i = 1; i < boxMaxHpList.Count; i++)
            {

                if (maxValue < boxMaxHpList[i].GetComponent<Item>().HP)
                {
                    maxValue = boxMaxHpList[i].GetComponent<Item>().HP;
                }
            }
            return maxValue;
        }
    }


    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        // Assigned first so the code Awake calls next can reach Instance.
        instance = this;
        // Turns off Unity logging, so the later Debug.Log calls print nothing.
        Debug.unityLogger.logEnabled = false;
        // Field of view grows with the square of the screen's height-to-width ratio. At 1920×1080
        // the ratio is 1.778, squared 3.16, times 5.193 gives 16.41, plus 40.82 gives about 57.2
        // degrees.
        Camera.main.fieldOfView =   5.193f * Mathf.Pow((float)Screen.height / Screen.width, 2) + 40.82f;
        Application.targetFrameRate = 120;
        diamondTextCount.text = diamondCount.ToString();
        // Replaces the inspector value with the scene object named ori_Pos, so that object must
        // exist.
        ori_Pos = GameObject.Find("ori_Pos").GetComponent<Transform>();
        ball_Speed = ball_InitSpeed;
        ballSkinMgr = new BallSkinMgr();
        ballSkinMgr.OnAwake();
        // Balls come from the pool. Each is named by the list count before it is added, giving
        // "0", "1" and so on.
        for (int i = 0; i < ball_Count; i++)
        {
            ShootPellet ball = GameObjectPools.instance.CreateObject("Ball", ball_Prefab.gameObject, ori_Pos.position, Quaternion.identity).GetComponent<ShootPellet>();
            ball.transform.position = ori_Pos.position;
            ball.name = ball_List.Count.ToString();
            ball.gameObject.transform.SetParent(this.transform);
            ball_List.Add(ball);
        }
        // Runs after the loop because ChangeBallSkin walks ball_List.
        ChangeBallSkin();
        UpdateNamePosition(ori_Pos.position, txt_ballPos, offset);
        UpdateBallCount(ball_List.Count);
        MScoreSequenceInit();
        speedUp = new SpeedUp();
        speedUp.OnInitAni(speed_Image);
        waringAni.OnStart();
        // Starts the level at gameScale, which the inspector limits to 0.2–2; each shot later
        // resets it to 1.
        Time.timeScale = gameScale;
        // Counts level loads. JudgeGameState shows an interstitial when the count reaches exactly
        // 3 and sets it back to 0.
        GetTotalLevel.Instance.totalLevel++;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// debug射线
    /// </summary>
    /// <param name="target"></param>
    private void DebugRay(Transform target)
    {
        //正前方
        Debug.DrawRay(target.position, target.right * 10, Color.red);
        //左3
        Debug.DrawRay(target.position, Quaternion.Euler(0, -5f, 0) * target.right * 10, Color.red);
        //右3
        Debug.DrawRay(target.position, Quaternion.Euler(0, -175f, 0) * target.right * 10, Color.red);
    }


    /// <summary>
    /// A release lasts one frame, so the shot is read here: FixedUpdate may run no step or
    /// several in a frame. As FixedUpdate, it takes no shot while time stands still (paused).
    /// </summary>
    private void Update()
    {
        // ShootBall clears endOfTurn when it fires and CallBack sets it again, so only one shot is
        // taken per turn.
        if (!gameFail && !gameWon && endOfTurn == true && Time.timeScale > 0)
        {
            ShootBall();
        }
    }

    public void FixedUpdate()
    {
        // Runs before the early returns so the win and fail panels still appear once play has
        // stopped.
        JudgeGameState();
        if (gameFail)
        {
            return;
        }
        if (gameWon)
        {
            return;
        }
        // Called only while the game is neither won nor failed, so the play clock stops at the
        // end.
        GameUseTime();
        if (endOfTurn == true)
        {
            // With isDisPlayPropTest on, the prop panel replaces the collect panel between turns;
            // in flight the else branch always swaps them back.
            if (isDisPlayPropTest==true)//正式有道具出才做此判断
            {
                if (collectPanel.activeSelf == true)
                {
                    collectPanel.SetActive(false);
                }
                if (levelPropPanel.activeSelf == false)
                {
                    levelPropPanel.SetActive(true);
                }
            }
            // Keeps the speed-up clock at zero until the shot, so the first step comes acc_Time
            // after launch.
            timer = 0;

        }
        else
        {
            if (collectPanel.activeSelf == false)
            {
                collectPanel.SetActive(true);
            }
            if (levelPropPanel.activeSelf == true)
            {
                levelPropPanel.SetActive(false);
            }
            Ball_AccSpeed();
        }
        // Called every step; BallText changes the counter only when its state differs.
        BallText();
    }

    public void ChangeBallSkin()
    {
        // A stored id such as "12_6" is split at "_" into sprite id 12 and trail id 6. With no
        // underscore the defaults "46" and "5" stay.
        string skin = "46";//默认 皮肤
        string tail = "5";//默认 拖尾
        string skin_kridge = PlayerPrefsMgr.Instance.GetTryBallSkin_Icon();
        if (skin_kridge.Contains("_"))
        {
            skin=skin_kridge.Split('_')[0];
            tail=skin_kridge.Split('_')[1];
        }

        // For an unknown sprite id every ball gets the default sprite, the small scale and the
        // small trail, and the trail id is ignored.
        if (!ballSkinMgr.dic_ballSkin.ContainsKey(skin))
        {
            for (int i = 0; i < ball_List.Count; i++)
            {
                // An id with no sprite falls back to the default skin.
                ball_List[i].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =ballSkinMgr.dic_ballSkin["46"];
                ball_List[i].transform.localScale = new Vector3(UtilConst.littileScaleBall, UtilConst.littileScaleBall, UtilConst.littileScaleBall);
                // Child 1 of each ball must hold a TrailRenderer and child 0 a SpriteRenderer.
                ball_List[i].transform.GetChild(1).gameObject.GetComponent<TrailRenderer>().startWidth = UtilConst.littleScaleTrail;
                ball_List[i].transform.GetChild(1).gameObject.GetComponent<TrailRenderer>().endWidth = 0f;
            }
            return;
        }

        //皮肤没问题时更换拖尾
        for (int i = 0; i < ball_List.Count; i++)
        {


            ball_List[i].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = ballSkinMgr.dic_ballSkin[skin];



            // Trail id 5, 6 or 7 picks the small, middle or big scale and trail width. Any other
            // id only changes the sprite and keeps the previous scale and width.
            if (tail.Equals("5"))
            {
                ball_List[i].transform.localScale = new Vector3(UtilConst.littileScaleBall, UtilConst.littileScaleBall, UtilConst.littileScaleBall);
                ball_List[i].transform.GetChild(1).gameObject.GetComponent<TrailRenderer>().startWidth = UtilConst.littleScaleTrail;

            }
            else if (tail.Equals("6"))
            {
                ball_List[i].transform.localScale = new Vector3(UtilConst.middleScaleBall, UtilConst.middleScaleBall, UtilConst.middleScaleBall);
                ball_List[i].transform.GetChild(1).gameObject.GetComponent<TrailRenderer>().startWidth = UtilConst.middleScaleTrail;

            }
            else if (tail.Equals("7"))
            {
                ball_List[i].transform.localScale = new Vector3(UtilConst.bigScaleBall, UtilConst.bigScaleBall, UtilConst.bigScaleBall);
                ball_List[i].transform.GetChild(1).gameObject.GetComponent<TrailRenderer>().startWidth = UtilConst.bigScaleTrail;
            }

        }
    }

    /// <summary>
    /// 小球加速
    /// </summary>
    private void Ball_AccSpeed()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step in scaled time. With acc_Time of 5,
        // a turn starting at 1 goes to 1.5 after 5 s and to 2 after 10 s, then stays there.
        timer += Time.deltaTime;
        if (timer > acc_Time)
        {
            if (Time.timeScale < 2)
            {
                speedUp.OnPlayAni(speed_Image);
                if (Time.timeScale < 2)
                {
                    Time.timeScale = Time.timeScale + 0.5f;
                }
            }
            // The timer resets even at the cap, so checks keep coming every acc_Time.
            timer = 0;
        }
    }

    /// <summary>
    /// 发射屏幕上的点
    /// </summary>
    private void ShootBall()
    {
        // Reacts only to a mouse release. IsClickUI then filters releases over UI.
        if (Input.GetMouseButtonUp(0))
        {
            if (IsClickUI() == true)
            {
                return;
            }
            // Cast up to 1000 units against layerMask only.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            //为了解决判断射线击中的层
            if (Physics.Raycast(ray, out hit, 1000f, layerMask))
            {
                //这里造成的原因是发射方向限制了让发射方向向下，于是射线向下打，因此有这样的判断
                if (hit.point.z <= ori_Pos.position.z)
                {
                    // Angle between the flattened aim vector and +X, from 0 to 180 degrees; it
                    // ignores which side of the origin the tap lies.
                    angle = Vector3.Angle(new Vector3(hit.point.x, 0, hit.point.z) - ori_Pos.position, new Vector3(1, 0, 0));

                    // A lower-half tap below maxZ is ignored, and the return below exits either
                    // way.
                    if (hit.point.z >= maxZ)//发射方向向下则是 maxZ
                    {
                        // Clamps the aim to 5–175 degrees, e.g. a tap at 3 degrees aims at 5. The
                        // direction is ori_Pos.right rotated by minus the angle about Y.
                        if (angle <= 5)
                        {
                            Vector3 dir = Quaternion.Euler(0, -5, 0) * ori_Pos.right * 10;

                            // This ray uses no layer mask, and hitPos takes whatever collider it
                            // strikes first.
                            Physics.Raycast(ori_Pos.position, dir, out raycastHit, 1000f);

                            hitPos = raycastHit.point;
                        }
                        else if (angle >= 175)
                        {
                            Vector3 dir = Quaternion.Euler(0, -175, 0) * ori_Pos.right * 10;

                            Physics.Raycast(ori_Pos.position, dir, out raycastHit, 1000f);

                            hitPos = raycastHit.point;
                        }
                        else
                        {
                            Vector3 dir = Quaternion.Euler(0, -angle, 0) * ori_Pos.right * 10;

                            Physics.Raycast(ori_Pos.position, dir, out raycastHit, 1000f);

                            hitPos = raycastHit.point;
                        }
                        // Only the direction is kept; ball speed comes from ball_Speed.
                        fire_Dir = FireDir(ori_Pos.position, hitPos).normalized;
                        ball_Speed = ball_InitSpeed;
                        instance.endOfTurn_Count = 0;
                        Time.timeScale = 1f;
                        for (int i = 0; i < ball_List.Count; i++)
                        {
                            ball_List[i].GetComponent<Collider>().enabled = true;
                            ball_List[i].isFlag = true;
                            ball_List[i].colliderCount = 0;
                            ball_List[i].framUpdate = 0;
                            // Staggers launches by index, e.g. with 0.08 s ball 3 waits 0.24 s.
                            ball_List[i].timeFram = spawnTimer * i;
                        }
                        // Starting the turn: endOfTurn false blocks further shots, and
                        // resetOri_Pos true makes BallText hide the counter.
                        bout += 1;
                        endOfTurn = false;
                        resetOri_Pos = true;

                    }
                    return;
                }
                // Upper half: the flattened tap point is the default target, and only the edge
                // angles are replaced by a ray cast.
                angle = Vector3.Angle(new Vector3(hit.point.x, 0, hit.point.z) - ori_Pos.position, new Vector3(1, 0, 0));
                hitPos = new Vector3(hit.point.x, 0, hit.point.z);

                if (hit.point.z >= maxZ)//发射方向向上是 maxZ
                {
                    if (angle <= 5)
                    {
                        Vector3 dir = Quaternion.Euler(0, -5, 0) * ori_Pos.right * 10;

                        Physics.Raycast(ori_Pos.position, dir, out raycastHit, 1000f);

                        hitPos = raycastHit.point;
                    }
                    // A plain if, not else-if; an angle cannot be both ≤5 and ≥175, so at most one
                    // clamp applies.
                    if (angle >= 175)
                    {
                        Vector3 dir = Quaternion.Euler(0, -175, 0) * ori_Pos.right * 10;

                        Physics.Raycast(ori_Pos.position, dir, out raycastHit, 1000f);

                        hitPos = raycastHit.point;
                    }
                    fire_Dir = FireDir(ori_Pos.position, hitPos).normalized;
                    ball_Speed = ball_InitSpeed;
                    instance.endOfTurn_Count = 0;
                    Time.timeScale = 1f;
                    for (int i = 0; i < ball_List.Count; i++)
                    {
                        ball_List[i].GetComponent<Collider>().enabled = true;
                        ball_List[i].isFlag = true;
                        ball_List[i].colliderCount = 0;
                        ball_List[i].framUpdate = 0;
                        // This branch also zeroes each ball's timer before the staggered launch.
                        ball_List[i].timer = 0;
                        ball_List[i].timeFram = spawnTimer * i;
                    }
                    bout += 1;
                    endOfTurn = false;
                    resetOri_Pos = true;
                }
            }
        }
    }

    IEnumerator DelayGameStateWon()
    {
        yield return new WaitForSeconds(0f);
        // Shows the win panel after the wait unless it is already showing.
        if (panel_Won.activeInHierarchy == false)
        {
            panel_Won.SetActive(true);
        }
    }

    /// <summary>
    /// One-shot latch so the win handling runs only once.
    /// </summary>
    public bool isCoroutineWon = true;
    /// <summary>
    /// 游戏状态
    /// </summary>
    void JudgeGameState()
    {
        if (gameWon == true && isCoroutineWon == true)
        {
            // Shows the banner, starts the panel coroutine and restores normal time on the first
            // step after gameWon is set.
            InitNORROTIX.Instance.Btn_showBanner1();
            StartCoroutine(DelayGameStateWon());
            isCoroutineWon = false;
            Time.timeScale = 1f;




            //每进3关就会播一下普通插屏
            if (GetTotalLevel.Instance.totalLevel == 3)
            {
                InitNORROTIX.Instance.Btn_showInters();
                GetTotalLevel.Instance.totalLevel = 0;
                Debug.Log("插屏");
            }

        }
        // The panel stays active once shown, so this block and its analytics run once per failure.
        if (gameFail == true && panel_Fail.activeInHierarchy == false)
        {
            Time.timeScale = 1f;
            InitNORROTIX.Instance.Btn_showBanner1();
            panel_Fail.SetActive(true);
            #region 讯飞事件失败

            // Sends failure analytics keyed by level: play time, star grade, a false win flag,
            // round count and boxes left.
            LanlaFenSdk.onEvent("第" + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡时间", this.currentGameTime+"");

            LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡评星等级", StarRating.Instance.starGrade.ToString());

            LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡是否胜利", "FALSE");
            //通关的当前行数为失败的卡关行数
            LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡回合数   ", GameManager.instance.bout.ToString());


            LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡剩余砖块数", InitBall.box_List.Count.ToString());
            #endregion
            Debug.Log("失败事件");
            //每进3关就会播一下普通插屏
            if (GetTotalLevel.Instance.totalLevel == 3)
            {
                InitNORROTIX.Instance.Btn_showInters();
                GetTotalLevel.Instance.totalLevel = 0;
                Debug.Log("插屏");
            }
        }
    }

    public void BallText()
    {
        // Hides the ball counter while resetOri_Pos is true. When it is false, the counter is
        // placed over ori_Pos again and shown, with each change made once.
        if (resetOri_Pos == true && txt_ball_Count.gameObject.activeInHierarchy == true)
        {
            txt_ball_Count.gameObject.SetActive(false);
        }
        else if (resetOri_Pos == false && txt_ball_Count.gameObject.activeInHierarchy == false)
        {
            UpdateNamePosition(ori_Pos.position, txt_ballPos, offset);
            txt_ball_Count.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 获得射击方向
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="endPos"></param>
    /// <returns></returns>
    public Vector3 FireDir(Vector3 startPos, Vector3 endPos)
    {
        // Returns the raw offset; ShootBall normalizes it.
        return endPos - startPos;
    }

    /// <summary>
    /// 小球回收
    /// </summary>
    public void CollectBall(bool isDrop = true)
    {
        // Ignored between turns, so repeat calls after the turn ends do nothing.
        if (instance.endOfTurn == true)
        {
            return;
        }

        //洗球延迟发射
        instance.ball_Speed = 0;
        // An alias of the same list, not a copy.
        List<ShootPellet> ball = instance.ball_List;
        instance.currentCount = 0;
        for (int i = 0; i < instance.ball_List.Count; i++)
        {
            ball[i].tst_Dir = Vector3.zero;
            ball[i].speed = 0;
            ball[i].timer = 0;
            // Colliders are switched off so balls on their way back hit nothing; each heads home
            // after 0.4 s.
            ball[i].gameObject.GetComponent<Collider>().enabled = false;
            ball[i].DelayToMoveOri(0.4f);
        }
    }

    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="isDrop"></param>
    public void CallBack(bool isDrop = true)
    {
        // Win check first: with no boxes left it sets gameWon and returns before any board change,
        // and JudgeGameState shows the panel.
        if (InitBall.box_List.Count <= 0)
        {
            instance.gameWon = true;
            Time.timeScale = 1;
            return;
        }
        leftIronBrick.SetActive(false);
        rightIronBrick.SetActive(false);
        // Reopens shooting and, through resetOri_Pos false, lets BallText show the counter again.
        instance.endOfTurn = true;
        instance.resetOri_Pos = false;
        instance.currentCount = 0;
        Time.timeScale = 1;
        // ObstacleBrick and ShowLastRowBrick run first. CalcWaring and IsCalcCanDrop then inspect
        // rows 28 and 29 before DropEvent is raised.
        ObstacleBrick();
        ShowLastRowBrick();
        if (isDrop == true)
        {

            CalcWaring();
            IsCalcCanDrop();
            DropEvent(0.26f);//下移
        }


        AddBallFunc();
        WUJINEvent();          //判断器材是是否达成
        // Recomputed after the events and the new row, so every box is recolored against the
        // current highest HP.
        maxHp = MaxHP(InitBall.boxMaxHp_List);
        for (int i = 0; i < InitBall.box_List.Count; i++)
        {
            InitBall.box_List[i].GetComponent<Item>().BoxChangeColor(InitBall.box_List[i].GetComponent<Item>().child, maxHp, InitBall.box_List[i].GetComponent<Item>().HP);
        }
        // Removes prop-added balls from the end and returns them to the pool. With 20 balls and
        // propBallCount 3 this leaves 17 and shows "x17"; propBallCount must not exceed the list
        // count.
        for (int i = 0; i < propBallCount; i++)
        {
            GameObjectPools.instance.MyDestory(ball_List[ball_List.Count - 1].gameObject);
            ball_List.RemoveAt(ball_List.Count - 1);
        }
        propBallCount = 0;
        UpdateBallCount(ball_List.Count);
    }

    /// <summary>
    /// 显示最新一行砖块
    /// </summary>
    void ShowLastRowBrick()
    {
        // Scans currentRow across UtilPath.col columns. A cell that exists, is in play and is
        // marked isDrop is shown and added to boxMaxHp_List so MaxHP counts it.
        for (int i = 0; i < UtilPath.col; i++)
        {
            if (InitBall.instance.all_Item[currentRow, i] != null && InitBall.instance.all_Item[currentRow, i].GetComponent<Item>().isPartInGmae == true)
            {

                if (InitBall.instance.all_Item[currentRow, i].GetComponent<Item>().isDrop == true)
                {
                    InitBall.instance.all_Item[currentRow, i].SetActive(true);
                    InitBall.boxMaxHp_List.Add(InitBall.instance.all_Item[currentRow, i]);
                }
            }
        }
    }

    /// <summary>
    /// 设置小球头顶位置
    /// </summary>
    /// <param name="ori"></param>
    public void UpdateNamePosition(Vector3 ori, RectTransform rect, Vector3 offsetPos)
    {
        // World point plus offset goes to screen space, then to canvas-local space through
        // UI_Camera. The rect moves only if the conversion succeeds.
        Vector2 ScreenPos = Camera.main.WorldToScreenPoint(ori + offsetPos);
        Vector2 localpos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_Canvas.transform as RectTransform, ScreenPos, UI_Camera, out localpos))
        {
            rect.anchoredPosition = localpos;
        }
    }

    /// <summary>
    /// 小球数量
    /// </summary>
    /// <param name="ballCount"></param>
    public void UpdateBallCount(int ballCount)
    {
        // Prefixes an "x", e.g. 17 gives "x17".
        txt_ball_Count.text = "x" + ballCount;
    }

    /// <summary>
    /// 游戏总运行时间
    /// </summary>
    public void GameUseTime()
    {
        // Accumulates scaled time from FixedUpdate, so time-scale steps make the clock run faster.
        calcGameTime += Time.deltaTime;
        currentGameTime = (int)calcGameTime;
    }
    /// <summary>
    /// 计算显示警告
    /// </summary>
    public void CalcWaring()
    {
        // Scans row 28. The first in-play cell shows the warning and stops the scan; each empty
        // column before it calls SetHIdePause.
        for (int i = 0; i < UtilPath.col; i++)
        {
            if (InitBall.instance.all_Item[28, i] != null && InitBall.instance.all_Item[28, i].GetComponent<Item>().isPartInGmae == true)
            {
                waringAni.SetDisPlayPlay();
                return;
            }
            waringAni.SetHIdePause();
        }
    }
    /// <summary>
    /// 判断是否有QTE道具即将出现
    /// </summary>
    public void IsCalcCanDrop()
    {
        // Scans row 29. Add-ball items are taken out and flagged isCanAddBall, and crash-effect
        // items are hidden and flagged nextEndOfTurn. Any other in-play item sets isDisPlayWaring
        // and stops the scan.
        for (int i = 0; i < UtilPath.col; i++)
        {
            if (InitBall.instance.all_Item[29, i] != null && InitBall.instance.all_Item[29, i].GetComponent<Item>().isPartInGmae == true)
            {
                Item item = InitBall.instance.all_Item[29, i].GetComponent<Item>();

                if (item.monster.dropEffect == DropEffect.addOneBall || item.monster.dropEffect == DropEffect.addtwoBall || item.monster.dropEffect == DropEffect.addThreeBall)
                {
                    item.gameObject.GetComponent<Collider>().enabled = false;
                    item.isPartInGmae = false;
                    item.gameObject.SetActive(false);
                    item.isCanAddBall = true;
                }
                else if (item.monster.crashEffect == CrashEffect.disOrder || item.monster.crashEffect == CrashEffect.singleLineCol
                    || item.monster.crashEffect == CrashEffect.singleLineRow || item.monster.crashEffect == CrashEffect.corss)
                {
                    item.gameObject.SetActive(false);
                    item.isPartInGmae = false;
                    item.nextEndOfTurn = true;
                }
                else
                {
                    isDisPlayWaring = true;
                    return;
                }
            }
            else
            {
                // An empty or out-of-play column clears the flag, so a later column in the scan
                // can still set it.
                isDisPlayWaring = false;
            }

        }
    }

    /// <summary>
    /// 闪烁警报
    /// </summary>
    public void FlickerSpriteWaringtwo()
    {
        // Plays FlickerTwo once if any cell in row 27 is in play.
        for (int i = 0; i < UtilPath.col; i++)
        {
            if (InitBall.instance.all_Item[27, i] != null && InitBall.instance.all_Item[27, i].GetComponent<Item>().isPartInGmae == true)
            {
                waringAni.FlickerTwo();
                return;
            }
        }
    }

    /// <summary>
    /// True only on a mouse or first-touch release over a UI element; any other frame gives false.
    /// </summary>
    public bool IsClickUI()
    {
        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {

            // Only a release over a UI element blocks a shot. The first touch's fingerId picks the
            // pointer; with no touch it is the mouse (-1).
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

}

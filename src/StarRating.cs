/*
 * Drives the level's score display: each frame in normal mode it fills a bar with the turn-end
 * score divided by the level's total score, lights up to three progress stars and spins a sun
 * image. In the mode set by InitBall.instance.WUJIN it only shows the raw score as text. Start
 * builds all the tweens once, leaves them paused and keeps them alive, and later code replays them
 * with Restart. When GameManager reports a win, a single pass plays the won-star sequences, sends
 * level events, saves the star grade and unlocks the next level, and a timer then turns on two
 * particle effects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StarRating : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the latest instance and read through Instance, so it is null before any
    /// Awake has run.
    /// </summary>
    private static StarRating instance;
    public static StarRating Instance {
        get { return instance; }
    }

    //进度条图片
    public GameObject progressSlide;
    //无尽进度条 
    public GameObject wujin_Score;
    //无尽文本
    public Text wujin_TextScore;

    public Image progress_Slider;                                   //进度条Img
    public Image start1;                                            //参与星
    public Image start2;                                            //进度1/2点亮
    public Image start3;                                            //进度整条点亮
    [Range(0, 1)] public float progress;
    private Tweener tw1;
    private Tweener tw2;
    private Tweener tw3;
    public float total_Score;                                       //总分数
    public Image sun_Img;
    /// <summary>
    /// Latches the one-time win handling in Update and is never reset here, so that block runs once
    /// per component lifetime.
    /// </summary>
    private bool isFlag;
    /// <summary>
    /// Highest star count earned so far, from 1 to 3. SetProgress only raises it, and Update saves
    /// it on a win.
    /// </summary>
    public int starGrade = 1;
    public Image star_won1;
    public Image star_won2;
    public Image star_won3;
    public Ease ease;
    Sequence mSequeue;
    Sequence mSequeue2;
    Sequence mSequeue3;
    public delegate void mSequenceHandler();
    [Header("计时器")]
    public float timer = 0.5f;
    public float timer2 = 0.5f;
    public ParticleSystem particle2;
    public ParticleSystem particle3;
    /// <summary>
    /// Seconds counted by CalcTimer since the win; it is never reset.
    /// </summary>
    private float timeIndex;

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start() {
        // Must run before any SetProgress call, since it creates the paused tw1 to tw3 that
        // SetProgress restarts.
        OnStart();
        // Copied once. If the level total is zero, the ratio in Update is infinity for a positive
        // score (three stars) or NaN for a zero score, and NaN fails every comparison.
        total_Score = GameManager.Instance.score_Total * 1f;
        InitmSequeue();
        InitmSequeue1();  
        InitmSequeue2();
        if (InitBall.instance.WUJIN)
        {
            progressSlide.SetActive(false);
            wujin_Score.SetActive(true);
        }
        else
        {
            progressSlide.SetActive(true);
            wujin_Score.SetActive(false);
        }
    }

    // Update is called once per frame
    public void Update() {
        if (!InitBall.instance.WUJIN)
        {
            // Example: an endOfTurn_Score of 70 over a total_Score of 100 gives 0.7, which is past
            // the 2/3 threshold, so two stars.
            SetProgress(GameManager.Instance.endOfTurn_Score / total_Score);
            SunRotation();
            if (GameManager.Instance.gameWon)
            {
                CalcTimer();
                if (!isFlag)
                {
                    // Restores normal time scale, so frame-based work after the win, such as
                    // CalcTimer's Time.deltaTime count, runs at normal speed.
                    Time.timeScale = 1;
                    SetWonStar(GameManager.Instance.endOfTurn_Score / total_Score);
                    VideoMgr.Instance.PlayVideo("胜利", 0.5f, 1);
                    isFlag = true;
                    LanlaFenSdk.onEvent("第" + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡时间", GameManager.Instance.currentGameTime.ToString());
                    LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡评星等级", starGrade.ToString());
                    LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡是否胜利", "TRUE");
                    LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡回合数   ", GameManager.Instance.bout.ToString());
                    LanlaFenSdk.onEvent("第 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关卡剩余砖块数", InitBall.box_List.Count.ToString());
                    Debug.LogFormat("第 {0} 关卡时间,所用时间{1}", PlayerPrefsMgr.Instance.GetCurrentLevel(), GameManager.Instance.currentGameTime.ToString());
                    // Saves the grade under the current level number before the next level is
                    // unlocked.
                    PlayerPrefsMgr.Instance.SetGameLevelGrade(PlayerPrefsMgr.Instance.GetCurrentLevel(), starGrade);
                    PlayerPrefsMgr.Instance.OnUpdateMaxNextLevel();
                }
            }
        }
        else
        {
            wujin_TextScore.text = GameManager.Instance.endOfTurn_Score.ToString();
        }
    }
    /// <summary>
    /// 进度星初始化
    /// </summary>
    public void OnStart() {
        Util.SetGameObjectHide(start1.gameObject);
        Util.SetGameObjectHide(start2.gameObject);
        Util.SetGameObjectHide(start3.gameObject);
        progress_Slider.fillAmount = 0;
        // Each progress star fades to full alpha over 0.5 s and then scales to 1 over 0.3 s.
        // Autokill is off, so the tween survives completion and can be restarted.
        tw1 = start1.DOFade(1, 0.5f).OnComplete(() =>
        {
            start1.transform.DOScale(1, 0.3f);
        });
        tw1.SetAutoKill(false);
        tw1.Pause();
        tw2 = start2.DOFade(1, 0.5f).OnComplete(() =>
        {
            start2.transform.DOScale(1, 0.3f);
        });
        tw2.SetAutoKill(false);
        tw2.Pause();
        tw3 = start3.DOFade(1, 0.5f).OnComplete(() =>
        {
            start3.transform.DOScale(1, 0.3f);
        });
        tw3.SetAutoKill(false);
        tw3.Pause();
    }
    /// <summary>
    /// 进度
    /// </summary>
    /// <param name="progress"></param>
    public void SetProgress(float progress) {
        progress_Slider.fillAmount = progress;
        // Thresholds: a ratio of at least 1 gives three stars, above 2/3 gives two, and any
        // positive score gives one. A star lights only while it is inactive, so each star's tween
        // plays once.
        if (progress >= 1) {
            if (!start3.gameObject.activeInHierarchy) {
                start3.gameObject.SetActive(true);
                tw3.Restart(true, -1);
                // A jump from below 2/3 straight to full also lights the second star in the same
                // call.
                if (!start2.gameObject.activeInHierarchy) {
                    start2.gameObject.SetActive(true);
                    tw2.Restart(true, -1);
                }
                starGrade = 3;
            }
        }
        else if (progress > 0.6666667f && !start2.gameObject.activeInHierarchy) {
            start2.gameObject.SetActive(true);
            tw2.Restart(true, -1);
            starGrade = 2;
        }
        // Uses the raw score rather than the ratio, so a zero score leaves the first star dark.
        if (!start1.gameObject.activeInHierarchy && GameManager.Instance.endOfTurn_Score > 0) {
            start1.gameObject.SetActive(true);
            tw1.Restart(true, -1);
            // Never lowers a grade set above in the same call.
            starGrade = Mathf.Max(starGrade, 1);
        }
    }

    public StarRating(Image slider, Image start2, Image start3) {
        progress_Slider = slider;
        this.start2 = start2;
        this.start3 = start3;
    }
    /// <summary>
    /// 星
    /// </summary>
    public void SunRotation() {
        // Turns 20 degrees per second about the view axis, scaled by Time.deltaTime.
        sun_Img.transform.Rotate(-Vector3.forward * Time.deltaTime * 20);
    }
    //获得第一颗星星动画
    private void InitmSequeue() {
        // Timeline: a 0.1 s wait, the fade from 0.1 to 0.4 s, then a full spin and the scale
        // together from 0.4 to 0.7 s. SetUpdate(true) makes it run regardless of Time.timeScale.
        mSequeue = DOTween.Sequence();
        mSequeue.Append(star_won1.DOFade(1, .3f));
        mSequeue.PrependInterval(.1f);
        mSequeue.Append(star_won1.transform.DORotate(new Vector3(0, 0, -360), .3f, RotateMode.LocalAxisAdd).SetEase(ease));
        mSequeue.Join(star_won1.transform.DOScale(Vector3.one, .3f));
        mSequeue.SetUpdate(true);
        mSequeue.SetAutoKill(false);
        mSequeue.Pause();
    }
    //获得第二颗星星动画
    private void InitmSequeue1() {
        mSequeue2 = DOTween.Sequence();
        // Both PrependInterval calls add to the start, so the fade runs from 0.8 to 1.1 s and the
        // spin from 1.1 to 1.4 s, landing after the first star.
        mSequeue2.PrependInterval(.5f);
        mSequeue2.Append(star_won2.DOFade(1, .3f));
        mSequeue2.PrependInterval(.3f);
        mSequeue2.Append(star_won2.transform.DORotate(new Vector3(0, 0, -360), .3f, RotateMode.LocalAxisAdd).SetEase(ease));
        mSequeue2.Join(star_won2.transform.DOScale(Vector3.one, .3f));
        mSequeue2.SetAutoKill(false);
        mSequeue2.SetUpdate(true);
        mSequeue2.Pause();
    }
    //获得第三颗星星动画
    private void InitmSequeue2() {
        mSequeue3 = DOTween.Sequence();
        // Same pattern with 1 s and 0.3 s leads: the fade runs from 1.3 to 1.6 s and the spin from
        // 1.6 to 1.9 s.
        mSequeue3.PrependInterval(1f);
        mSequeue3.Append(star_won3.DOFade(1, .3f));
        mSequeue3.PrependInterval(.3f);
        mSequeue3.Append(star_won3.transform.DORotate(new Vector3(0, 0, -360), .3f, RotateMode.LocalAxisAdd).SetEase(ease));
        mSequeue3.Join(star_won3.transform.DOScale(Vector3.one, .3f));
        mSequeue3.SetUpdate(true);
        mSequeue3.SetAutoKill(false);
        mSequeue3.Pause();
    }
    /// <summary>
    /// Restart(true, -1) rewinds and replays including delays, so each call plays from the
    /// beginning.
    /// </summary>
    public void PlaymSequeue() {
        mSequeue.Restart(true, -1);
    }

    public void PlaymSequeue1() {
        mSequeue2.Restart(true, -1);
    }

    public void PlaymSequeue2() {
        mSequeue3.Restart(true, -1);
    }
    /// <summary>
    /// Uses the same thresholds of 1 and 2/3 as SetProgress. The sun stays visible only for three
    /// stars.
    /// </summary>
    private void SetWonStar(float progress) {
        if (progress >= 1) {
            PlaymSequeue();
            PlaymSequeue1();
            PlaymSequeue2();
            sun_Img.gameObject.SetActive(true);
        }
        else if (progress > 0.6666667f) {
            PlaymSequeue();
            PlaymSequeue1();
            sun_Img.gameObject.SetActive(false);
        }
        else {
            PlaymSequeue();
            sun_Img.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Called every frame after a win. The activeInHierarchy checks mean SetActive runs at most
    /// once per effect.
    /// </summary>
    public void CalcTimer()
    {
        timeIndex += Time.deltaTime;
        if (timeIndex > timer)
        {
            if (!particle2.gameObject.activeInHierarchy)
            {
                particle2.gameObject.SetActive(true);
            }

            if (timeIndex >= timer2)
            {
                if (!particle3.gameObject.activeInHierarchy)
                {
                    particle3.gameObject.SetActive(true);
                }
            }
        }
    }
}

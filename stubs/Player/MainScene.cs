// The start's Main scene (one level): the playfield seen from above, the game's managers, and the
// UI with its panels, as the scene file would hold them. Cells are 0.26 apart; the balls fly
// between the walls at x = ±1.56, the top wall at z = -1.45 and the object named bottom at
// z = -6.27, from ori_Pos at z = -6.222.
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    static class MainScene
    {
        const int IgnoreRaycast = 2, Balls = 9, Floor = 10, Walls = 11;

        public static void Create()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 7, -3.9f);
            camera.transform.rotation = Quaternion.Euler(90, 0, 0);
            Camera uiCamera = new GameObject("UICamera").AddComponent<Camera>();

            Box("floor", Floor, new Vector3(0, -0.55f, -3.9f), new Vector3(20, 1, 20));
            Box("wallLeft", Walls, new Vector3(-1.81f, 0, -3.9f), new Vector3(0.5f, 1, 6));
            Box("wallRight", Walls, new Vector3(1.81f, 0, -3.9f), new Vector3(0.5f, 1, 6));
            Box("wallTop", Walls, new Vector3(0, 0, -1.2f), new Vector3(4, 1, 0.5f));
            Box("bottom", Walls, new Vector3(0, 0, -6.52f), new Vector3(4, 1, 0.5f));
            Box("SpaceLimit", IgnoreRaycast, new Vector3(0, 0, -3.825f), new Vector3(3.2f, 2, 5.05f));
            new GameObject("ori_Pos").transform.position = new Vector3(0, 0, -6.222f);
            GameObject leftIron = Box("leftIronBrick", Walls, new Vector3(-0.78f, 0, -6.15f), new Vector3(1.56f, 1, 0.06f));
            GameObject rightIron = Box("rightIronBrick", Walls, new Vector3(0.78f, 0, -6.15f), new Vector3(1.56f, 1, 0.06f));
            leftIron.SetActive(false);
            rightIron.SetActive(false);
            var waring = new GameObject("waring");
            waring.transform.position = new Vector3(0, 0.1f, -5.9f);
            var waringAni = waring.AddComponent<WaringAni>();
            waringAni.waring_Sprite = waring.AddComponent<SpriteRenderer>();

            GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
            new GameObject("InitBall").AddComponent<InitBall>();
            new GameObject("EndLessMgr").AddComponent<EndLessMgr>();
            new GameObject("InitEffect").AddComponent<InitEffect>();
            LineSprite line = new GameObject("LineSprite").AddComponent<LineSprite>();
            line.line_Array = new[] { new GameObject("line1").AddComponent<SpriteRenderer>(), null };
            line.line2 = new GameObject("line2");
            line.line_Array[1] = new GameObject("line2Sprite").AddComponent<SpriteRenderer>();
            line.line_Array[1].transform.SetParent(line.line2.transform, false);
            line.layerMasker = 1 << 0 | 1 << Walls;

            Transform ui = Build.Node("UI_ROOT").transform;
            // Unity moves the root of a Screen Space - Overlay canvas, which is the default mode,
            // to the screen centre by itself, while here the position is set by hand.
            ui.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            Canvas canvas = ui.gameObject.AddComponent<Canvas>();
            StarRating stars = Build.Add<StarRating>(ui, "StarRating");
            stars.starGrade = 1;
            stars.timer = stars.timer2 = 0.5f;
            stars.ease = Ease.OutBack;
            Transform bar = (stars.progressSlide = Build.Node("progressSlide", stars.transform)).transform;
            stars.progress_Slider = Build.Add<Image>(bar, "progress_Slider");
            stars.start1 = Build.Add<Image>(bar, "start1");
            stars.start2 = Build.Add<Image>(bar, "start2");
            stars.start3 = Build.Add<Image>(bar, "start3");
            stars.wujin_Score = Build.Node("wujin_Score", stars.transform);
            stars.wujin_TextScore = Build.Text(stars.wujin_Score.transform, "wujin_TextScore");
            Build.Fill(stars, nameof(StarRating.star_won1), nameof(StarRating.star_won2), nameof(StarRating.star_won3), nameof(StarRating.sun_Img));

            // The in-game shops and lists; MainGameLoadData starts them, uIPanels[1] is the diamond shop.
            var props = Build.Fill(Build.Add<LevelPropPanel>(ui, "LevelPropPanel"));
            props.levelPropItem = Build.Prefab<LevelPropItem>("levelPropItem");
            var diamondShop = Build.Fill(Build.Add<MainDiamondPanel>(ui, "MainDiamondPanel", false));
            diamondShop.diamondItem = Build.Prefab<MainDiamondItem>("diamondItem");
            var energyShop = Build.Fill(Build.Add<EnergyLevelPanel>(ui, "EnergyLevelPanel", false));
            energyShop.energyItem = Build.Prefab<EnergyLevelItem>("energyItem");
            var skins = Build.Fill(Build.Add<MainSelectBallSkinPanel>(ui, "MainSelectBallSkinPanel", false));
            skins.mainBallSkinItem = Build.Prefab<MainBallSkinItem>("mainBallSkinItem");
            var introduce = Build.Fill(Build.Add<PropIntroducePanel>(ui, "PropIntroducePanel", false));
            introduce.propIntroduceitem = Build.Prefab<propIntroduceItem>("propIntroduceItem");

            var prepare = Build.Add<PreparePanel>(ui, "PreparePanel", false);
            prepare.selectBallPanel = skins.gameObject;
            Build.Fill(prepare);
            var pause = Build.Add<PausePanel>(ui, "PausePanel", false);
            pause.menuPanel = Title<ExitTitle>(pause.transform, "menuPanel", 2).gameObject;
            pause.RestartPanel = Title<RestartTitle>(pause.transform, "RestartPanel", 2).gameObject;
            pause.energyPanel = energyShop.gameObject;
            Build.Fill(pause);
            WonPanel won = WonPanel(ui, stars, energyShop.gameObject);
            FailPanel fail = FailPanel(ui, energyShop.gameObject);

            Transform collectPanel = Build.Node("collectPanel", ui, false).transform;
            var buttons = Build.Add<GameBtn>(ui, "GameBtn");
            Build.Set(buttons, "collect_Ball", Build.Button(collectPanel, "collect_Ball"));
            buttons.pausePanel = pause.gameObject;
            buttons.selectballSkinPanel = skins.gameObject;
            buttons.preparePanel = prepare.gameObject;
            buttons.introducePanel = introduce.gameObject;
            Build.Fill(buttons);

            Text ballCount = Build.Text(ui, "txt_ball_Count");
            gm.acc_Time = 5;
            gm.ball_InitSpeed = 4;
            gm.ball_Count = 15;
            gm.spawnTimer = 0.08f;
            gm.length = 0.1f;
            gm.gameScale = 1;
            gm.isStandard = true;
            gm.isDisPlayPropTest = true;
            gm.maxZ = -6;
            gm.offset = new Vector3(0, 0, 0.3f);
            gm.layerMask = 1 << Floor;
            gm.m_UIRoot = (RectTransform)ui;
            gm.UICenter = (RectTransform)Build.Node("UICenter", ui).transform;
            gm.img_Diamond = (RectTransform)Build.Add<Image>(ui, "img_Diamond", false).transform;
            gm.txt_ballPos = (RectTransform)ballCount.transform;
            gm.txt_ball_Count = ballCount;
            gm.diamondTextCount = Build.Text(ui, "diamondTextCount");
            gm.scoreTxt = Build.Text(ui, "scoreTxt");
            gm.speed_Image = Build.Add<Image>(ui, "speed_Image", false);
            gm.ball_Prefab = Ball();
            gm.effect = Particles("DieEffect");
            gm.pz_Effect = Particles("PZEffect");
            gm.panel_Won = won.gameObject;
            gm.panel_Fail = fail.gameObject;
            gm.collectPanel = collectPanel.gameObject;
            gm.levelPropPanel = props.gameObject;
            gm.waringAni = waringAni;
            gm.leftIronBrick = leftIron;
            gm.rightIronBrick = rightIron;
            Build.Set(gm, "UI_Camera", uiCamera);
            Build.Set(gm, "ui_Canvas", canvas);

            new GameObject("MainGameLoadData").AddComponent<MainGameLoadData>().uIPanels =
                new UIPanel[] { props, diamondShop, energyShop, skins, introduce };
        }

        static GameObject Box(string name, int layer, Vector3 center, Vector3 size)
        {
            var go = new GameObject(name) { layer = layer };
            go.transform.position = center;
            go.AddComponent<BoxCollider>().size = size;
            return go;
        }

        /// <summary>A confirm prompt (back to the menu, or restart) of the win (0), fail (1) or pause (2) screen.</summary>
        static T Title<T>(Transform panel, string name, int type) where T : MonoBehaviour
        {
            T title = Build.Fill(Build.Add<T>(panel, name, false));
            Build.Set(title, "typepanel", type);
            return title;
        }

        static WonPanel WonPanel(Transform ui, StarRating stars, GameObject energyShop)
        {
            var won = Build.Add<WonPanel>(ui, "WonPanel", false);
            won.diamondPanel = (RectTransform)Build.Node("diamondPanel", won.transform).transform;
            won.mainPanel = (RectTransform)Build.Node("mainPanel", won.transform, false).transform;
            foreach (string button in new[] { "nextLevel_Btn", "back_Btn", "restart_Btn" })
                Build.Set(won, button, Build.Button(won.mainPanel, button));
            won.getDiamond_btn = Build.Button(won.diamondPanel, "getDiamond_btn");
            won.getMultipleDiamond_btn = Pulse(Build.Button(won.diamondPanel, "getMultipleDiamond_btn"));
            won.menuPanel = Title<ExitTitle>(won.transform, "menuPanel", 0).gameObject;
            won.RestartPanel = Title<RestartTitle>(won.transform, "RestartPanel", 0).gameObject;
            won.energyPanel = energyShop;
            won.carNetPanel = Build.Fill(Build.Add<CarNetPanel>(won.transform, "carNetPanel", false)).gameObject;
            Build.Fill(won);
            stars.star_won1 = Build.Add<Image>(won.transform, "star_won1");
            stars.star_won2 = Build.Add<Image>(won.transform, "star_won2");
            stars.star_won3 = Build.Add<Image>(won.transform, "star_won3");
            stars.sun_Img = Build.Add<Image>(won.transform, "sun_Img", false);
            stars.particle2 = Build.Add<ParticleSystem>(won.transform, "particle2", false);
            stars.particle3 = Build.Add<ParticleSystem>(won.transform, "particle3", false);
            return won;
        }

        static FailPanel FailPanel(Transform ui, GameObject energyShop)
        {
            var fail = Build.Add<FailPanel>(ui, "FailPanel", false);
            Transform reward = (fail.diamondPanel = Build.Node("diamondPanel", fail.transform)).transform;
            Transform main = (fail.mainPanel = Build.Node("mainPanel", fail.transform)).transform;
            fail.m_btnNormalReward = Build.Button(reward, "m_btnNormalReward");
            fail.m_btnViewMovieReward = Pulse(Build.Button(reward, "m_btnViewMovieReward"));
            fail.normalAddDimaond = Build.Text(reward, "normalAddDimaond");
            fail.txt_viewMovie = Build.Text(reward, "txt_viewMovie");
            fail.btn_Menu = Build.Button(main, "btn_Menu");
            fail.btn_Restart = Build.Button(main, "btn_Restart");
            fail.menuPanel = Title<ExitTitle>(fail.transform, "menuPanel", 1).gameObject;
            fail.RestartPanel = Title<RestartTitle>(fail.transform, "RestartPanel", 1).gameObject;
            fail.energyPanel = energyShop;
            return Build.Fill(fail);
        }

        /// <summary>The video reward buttons pulse.</summary>
        static Button Pulse(Button button)
        {
            var pulse = button.gameObject.AddComponent<ScaleBtnAni>();
            pulse.target = (RectTransform)button.transform;
            (pulse.scale, pulse.duration, pulse.ease) = (new Vector3(1.1f, 1.1f, 1), 0.5f, Ease.InOutSine);
            return button;
        }

        static ShootPellet Ball() => Host.Asset(() =>
        {
            var ball = new GameObject("Ball") { layer = Balls, tag = "Ball" };
            ball.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
            ball.AddComponent<ShootPellet>();
            Build.Child("ballSprite", ball.transform).AddComponent<SpriteRenderer>();
            Build.Child("trail", ball.transform).AddComponent<TrailRenderer>();
            return ball;
        }).GetComponent<ShootPellet>();

        static GameObject Particles(string name) => Host.Asset(() =>
        {
            var go = new GameObject(name);
            go.AddComponent<ParticleSystem>();
            go.AddComponent<ParticleSystemRenderer>();
            return go;
        });
    }
}

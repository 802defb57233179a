// The start's Menu scene: the managers kept across scenes, the UI root with its seven panels, the
// level buttons' prefab and the bottom tabs, as the scene file would hold them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class MenuScene
    {
        /// <summary>The levels shipped in Resources/Level.</summary>
        public const int Levels = 3;

        internal static void Create()
        {
            new GameObject("PlayerPrefsMgr").AddComponent<PlayerPrefsMgr>();
            new GameObject("GetTotalLevel").AddComponent<GetTotalLevel>().maxLevel = Levels;
            new GameObject("EventPlayerPrefsMgr").AddComponent<EventPlayerPrefsMgr>();
            new GameObject("InitLanlaFenSdk").AddComponent<InitLanlaFenSdk>();
            new GameObject("InitNORROTIX").AddComponent<InitNORROTIX>();
            new GameObject("VideoMgr").AddComponent<VideoMgr>();

            Transform root = Build.Node("UI_ROOT").transform;
            root.gameObject.AddComponent<Canvas>();
            UIBase uiBase = root.gameObject.AddComponent<UIBase>();
            SelectPanelCon select = SelectPanel(root);

            var energy = Build.Panel<EnergyPanelCon>(root, "EnergyPanel", UIPanelType.EneryPanel);
            energy.energyItem = Build.Prefab<EnergyItem>("energyItem");
            var diamond = Build.Panel<PropPanelCon>(root, "DiamondPanel", UIPanelType.diamondPanel);
            diamond.diamondItem = Build.Prefab<DiamondItem>("diamondItem");
            var buyProp = Build.Panel<BuyPropPanelCon>(root, "BuyPropPanel", UIPanelType.buyPropPanel);
            buyProp.buyPropItem = Build.Prefab<BuyPropItem>("buyPropItem");
            buyProp.havedPropItem = Enumerable.Range(1, 4).Select(id =>
            {
                var owned = Build.Fill(Build.Add<HavedPropItem>(buyProp.possessPropParent, "havedPropItem" + id));
                owned.tastId = id;
                return owned;
            }).ToArray();
            var ballFace = Build.Panel<SelectBallFaceCon>(root, "SelectBallFacePanel", UIPanelType.selectBallFace);
            ballFace.ballSkinItem = Build.Prefab<BallSkinItem>("ballSkinItem");
            var setting = Build.Panel<SystemSettingPanelCon>(root, "SystemSettingPanel", UIPanelType.systemSettingPanel);
            setting.btnCloseAboutUs.transform.SetParent(setting.aboutUsPanel.transform, false);
            setting.aboutUsPanel.SetActive(false);
            DaliyPanelCon daliy = DaliyPanel(root);
            uiBase.uiPanelArray = new UIPanel[] { select, energy, diamond, buyProp, ballFace, setting, daliy };

            new GameObject("LoadUIData").AddComponent<LoadUIData>().levelContentParent = select.levelBtnParent;
            UIMgr uiMgr = new GameObject("UIMgr").AddComponent<UIMgr>();
            uiMgr.UI_ROOT = (RectTransform)root;
            uiMgr.btnEvent = LevelButton();
        }

        static SelectPanelCon SelectPanel(Transform root)
        {
            var select = Build.Add<SelectPanelCon>(root, "SelectPanel");
            select.uiTpye = UIPanelType.selectPanel;
            // Endless mode is gone from this version: its button too; its records stay hidden.
            Transform endless = Build.Node("EndLess", select.transform, false).transform;
            select.txt_HistoryScre = Build.Text(endless, "txt_HistoryScre");
            select.txt_HistoryRow = Build.Text(endless, "txt_HistoryRow");
            Build.Fill(select, nameof(select.m_EndLess));
            var tabs = select.bottomParent.gameObject.AddComponent<ToggleGroup>();
            foreach (ToggleType type in new[] { ToggleType.ballFace, ToggleType.selectLevel, ToggleType.setting })
            {
                var tab = Build.Add<SelectBottomUIToggle>(select.bottomParent, type.ToString());
                tab.toggleType = type;
                tab.m_Toggle = tab.gameObject.AddComponent<Toggle>();
                Build.Fill(tab);
                bool on = type == ToggleType.selectLevel;
                tab.m_Toggle.isOn = on;
                tab.m_Toggle.group = tabs;
                tab.activeImg.gameObject.SetActive(on);
                tab.noActiveImg.gameObject.SetActive(!on);
            }
            var energyJudge = select.gameObject.AddComponent<EnergyJudgeMgr>();
            Build.Set(energyJudge, "energyCountTxt", select.m_EnergyCounttxt);
            Build.Set(energyJudge, "timeCountTxt", select.energyTimeTxt);
            return select;
        }

        static DaliyPanelCon DaliyPanel(Transform root)
        {
            var daliy = Build.Panel<DaliyPanelCon>(root, "DaliyPanel", UIPanelType.daliyPanel);
            daliy.daliyItemArray = Enumerable.Range(1, 7).Select(day =>
            {
                var item = Build.Fill(Build.Add<DaliyItem>(daliy.transform, "daliyItem" + day));
                // Days 3 and 6 give props (rocket, +20 balls); the others diamonds.
                if (day == 3 || day == 6)
                {
                    item.isDiamond = false;
                    item.key = "prop" + (day == 3 ? 1 : 3);
                }
                return item;
            }).ToArray();
            var check = daliy.bouncyBallDailyCheck = daliy.gameObject.AddComponent<BouncyBallDailyCheck>();
            check.daliyPanelCon = daliy;
            daliy.daliyBTn.onClick.AddListener(() => check.OnBtnGetRewordClick());
            daliy.videoBtn.onClick.AddListener(() => check.OnBtnGetRewordClickViewVideo());
            return daliy;
        }

        static BtnEvent LevelButton()
        {
            BtnEvent button = Build.Prefab<BtnEvent>("btnEvent", b =>
            {
                b.m_Img = b.gameObject.AddComponent<Image>();
                b.m_Btn = b.gameObject.AddComponent<Button>();
            });
            button.activeImg.sprite = new Sprite { name = "levelOpen" };
            button.unActiveImg.sprite = new Sprite { name = "levelLock" };
            button.activeImg.gameObject.SetActive(false);
            button.unActiveImg.gameObject.SetActive(false);
            button.img_New.transform.SetParent(button.LevelPanel.transform, false);
            button.starArray = Enumerable.Range(1, 3).Select(i => Build.Node("star" + i, button.LevelPanel.transform, false)).ToArray();
            return button;
        }
    }
}

// The start's NORROTIXTest scene, the ad SDK's own test screen: a main panel whose buttons open the
// others, a back button, and buttons wired to the screen's public methods, as the scene file would
// hold them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    static class SdkTestScene
    {
        internal static void Create()
        {
            Transform canvas = Build.Node("Canvas").transform;
            canvas.gameObject.AddComponent<Canvas>();
            var screen = new GameObject("NORROTIXTest").AddComponent<NORROTIXTest>();
            string[] panels = { "0-Main", "1-Privacy", "2-Banner", "3-Inters", "4-VideoAds", "5-IAP" };
            screen.ui = new List<GameObject>();
            foreach (string name in panels) screen.ui.Add(Build.Node(name, canvas));
            string[] opens = { null, "btn_Privacy", "btn_Banner", "btn_Inters", "btn_Video", "btn_IAP" };
            for (int i = 1; i < panels.Length; i++)
            {
                int index = i;
                Build.Button(screen.ui[0].transform, opens[i]).onClick.AddListener(() => screen.OnClickOpenUI(index));
            }
            Button back = Build.Button(canvas, "btn_Back");
            back.onClick.AddListener(() => screen.OnClickOpenUI(0));
            screen.btn_Back = back.gameObject;

            Wire(screen.ui[1], "btn_PrivacyPolicy", screen.Btn_jumpToPrivacyPolicyView);
            Wire(screen.ui[1], "btn_UserAgreement", screen.Btn_jumpToUserAgreementView);
            Wire(screen.ui[2], "btn_showBanner1", screen.Btn_showBanner1);
            Wire(screen.ui[2], "btn_showBanner2", screen.Btn_showBanner2);
            Wire(screen.ui[2], "btn_hideBanner", screen.Btn_hideBanner);
            Wire(screen.ui[3], "btn_showInters", screen.Btn_showInters);
            screen.videoNotReady = Build.Text(screen.ui[4].transform, "videoNotReady", "视频未准备好").gameObject;
            screen.btn_Playvideo = Wire(screen.ui[4], "btn_Playvideo", screen.Btn_playVideoAds);
            Wire(screen.ui[5], "btn_buyProduct", screen.Btn_buyProduct);
            Wire(screen.ui[5], "btn_NotifyProductResult", screen.Btn_NotifyProductResult);
            screen.txtBuyIapResult = Build.Text(screen.ui[5].transform, "txtBuyIapResult");
            screen.txtNotifyResult = Build.Text(screen.ui[5].transform, "txtNotifyResult");
        }

        static GameObject Wire(GameObject panel, string name, UnityEngine.Events.UnityAction method)
        {
            Button button = Build.Button(panel.transform, name);
            button.onClick.AddListener(method);
            return button.gameObject;
        }
    }
}

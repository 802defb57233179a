/*
 * Forwards every ad and legal-page request to the iOS or Android plugin wrapper, choosing one on
 * each call from the running platform. It relays video results back through the VideoPlayOver
 * event. The instance registers itself in Awake, so Instance stays null until a component has
 * awoken, and the last one to awaken replaces any earlier one.
 */
using System;
using UnityEngine;

namespace NORROTIX
{
    /// <summary>
    /// Ad interface: Android goes through AdsAndroid, iOS through AdsIOS.
    /// </summary>
    public class AdsManager : MonoBehaviour
    {
        private static AdsManager instance;
        public static AdsManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Result of a video play.
        /// </summary>
        public event Action<string> VideoPlayOver;

        /// <summary>
        /// Any platform other than an iPhone player, including the editor and desktop builds, takes
        /// the Android branch.
        /// </summary>
        private static bool IsIOS
        {
            get { return Application.platform == RuntimePlatform.IPhonePlayer; }
        }

        void Awake()
        {
            instance = this;
        }

        public void InitAdsSdk(bool splash, bool banner, bool interstitial, bool video)
        {
            if (IsIOS) AdsIOS.InitAdsSdk(splash, banner, interstitial, video);
            else AdsAndroid.InitAdsSdk(splash, banner, interstitial, video);
        }

        public void ShowBanner(int pos)
        {
            if (IsIOS) AdsIOS.ShowBanner(pos);
            else AdsAndroid.ShowBanner(pos);
        }

        public void HideBanner()
        {
            if (IsIOS) AdsIOS.HideBanner();
            else AdsAndroid.HideBanner();
        }

        public void ShowInters()
        {
            if (IsIOS) AdsIOS.ShowInters();
            else AdsAndroid.ShowInters();
        }

        public void ShowVideoAds()
        {
            if (IsIOS) AdsIOS.ShowVideoAds();
            else AdsAndroid.ShowVideoAds();
        }

        /// <summary>
        /// Reports readiness from the same platform's wrapper that ShowVideoAds would use.
        /// </summary>
        public bool IsVideoReady()
        {
            return IsIOS ? AdsIOS.IsVideoReady() : AdsAndroid.IsVideoReady();
        }

        public void OnBackPressed()
        {
            if (IsIOS) AdsIOS.OnBackPressed();
            else AdsAndroid.OnBackPressed();
        }

        public void JumpToPrivacyPolicyView()
        {
            if (IsIOS) AdsIOS.JumpToPrivacyPolicyView();
            else AdsAndroid.JumpToPrivacyPolicyView();
        }

        public void JumpToUserAgreementView()
        {
            if (IsIOS) AdsIOS.JumpToUserAgreementView();
            else AdsAndroid.JumpToUserAgreementView();
        }

        // The video play result returned by the plugin.
        public void VideoPlayOverCallBack(string code)
        {
            // With no subscriber the result code is dropped; otherwise every handler gets it, in
            // subscription order.
            if (VideoPlayOver != null)
            {
                VideoPlayOver(code);
            }
        }
    }
}

using System;
using UnityEngine;

namespace NORROTIX
{
    /// <summary>
    /// Creates the object that receives the plugin's answers (kept across scenes), parses them and
    /// raises events.
    /// </summary>
    public class NORROTIXManager : MonoBehaviour
    {
        private static NORROTIXManager instance;
        public static NORROTIXManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Result of the back key.
        /// </summary>
        public event Action<string> BackPressed;

        public static void InitSDK()
        {
            if (instance != null)
            {
                return;
            }
            GameObject go = new GameObject("NORROTIXManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<NORROTIXManager>();
            // AdsManager lives on its own object: answers reach this object by method name, so nothing
            // here may call back into the plugin (such as AdsManager.OnBackPressed).
            DontDestroyOnLoad(new GameObject("AdsManager", typeof(AdsManager)));
        }

        // Plugin answer: the back key.
        private void OnBackPressed(string data)
        {
            if (BackPressed != null)
            {
                BackPressed(GetCode(data));
            }
        }

        // Plugin answer: the video has finished.
        private void OnVideoPlayOver(string data)
        {
            AdsManager.Instance.VideoPlayOverCallBack(GetCode(data));
        }

        private string GetCode(string data)
        {
            return Util.DataParse(data)["code"].ToString();
        }
    }
}

using System;
using UnityEngine;

namespace NORROTIX
{
    /// <summary>
    /// 创建接收插件回调的物体（跨场景保留），解析插件返回的数据并发出事件
    /// </summary>
    public class NORROTIXManager : MonoBehaviour
    {
        private static NORROTIXManager instance;
        public static NORROTIXManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 返回键的操作结果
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
            //AdsManager 放在另一个物体上：插件回调按方法名发到本物体，不能调回插件（如 OnBackPressed）
            DontDestroyOnLoad(new GameObject("AdsManager", typeof(AdsManager)));
        }

        //插件回调：返回键
        private void OnBackPressed(string data)
        {
            if (BackPressed != null)
            {
                BackPressed(GetCode(data));
            }
        }

        //插件回调：视频播放结束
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

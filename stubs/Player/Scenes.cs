// The start's scenes, registered with the engine stand-in under the names the scripts load.
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        public const string Launch = "Launch", Menu = "Menu", Main = "Main", SdkTest = "NORROTIXTest";

        public static void Register()
        {
            Host.RegisterScene(Launch, () => new GameObject("Launch").AddComponent<global::Launch>().timer = 2);
            Host.RegisterScene(Menu, MenuScene.Create);
            Host.RegisterScene(Main, MainScene.Create);
            Host.RegisterScene(SdkTest, SdkTestScene.Create);
            Prefabs.Register();
        }
    }
}

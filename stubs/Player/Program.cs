// The start: stands in for the Unity player. It registers the scenes and prefabs (built in code as
// the scene and prefab files would hold them), loads Launch (or the ad SDK's test screen with
// --sdk-test), then runs the commands read from standard input. End of input quits the player.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Scenes.Register();
            Host.Boot(args.Contains("--sdk-test") ? Scenes.SdkTest : Scenes.Launch);
            var commands = new Commands(Console.Out);
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null) commands.Execute(line);
            if (!Host.QuitRequested) Host.Quit();
            return 0;
        }
    }
}

// Stands in for the Unity engine: Application (data folder from GAME_DATA_DIR) and Screen.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataDir;
        /// <summary>GAME_DATA_DIR, or the folder "GameData" under the current directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    dataDir = Path.GetFullPath(string.IsNullOrEmpty(env) ? "GameData" : env);
                    Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }
        internal static void ResetDataPath() => dataDir = null;

        /// <summary>
        /// Fixed values here, while Unity takes both from the player settings.
        /// </summary>
        public static string version => "1.0.0";
        public static string identifier => "com.game.app";
        /// <summary>Reachable when GAME_SERVER_URL is set (web requests go there), else not.</summary>
        public static NetworkReachability internetReachability =>
            string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void Quit() { Engine.Quit(); Engine.Ended = true; }
        /// <summary>
        /// Only logs here, while Unity opens the URL on the device.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        [Obsolete] public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 screen, while Unity gives the real size.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
}

// Stand-in for Unity's Application (with RuntimePlatform, SystemLanguage, NetworkReachability, ThreadPriority): fixed settings of this build; OpenURL and Quit are recorded (Quit writes PlayerPrefs, as the engine does), nothing opens or quits.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Application
    {
        // The folder named by the GAME_DATA_PATH environment variable, else a folder in the temporary directory.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "GameData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string companyName => "Game Company";
        public static string version => "1.0";
        public static bool isPlaying => true;

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        // From the current UI culture's English name ("Vietnamese (Vietnam)" -> Vietnamese); English when it names no language.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (c.Name.StartsWith("zh")) return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                string name = c.EnglishName;
                int cut = name.IndexOf(" (", StringComparison.Ordinal);
                if (cut >= 0) name = name.Substring(0, cut);
                return Enum.TryParse(name, out SystemLanguage lang) ? lang : SystemLanguage.English;
            }
        }

        // Stand-in: settable so a test can take the device offline.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        // Stand-in: the last URL given to OpenURL, and whether Quit was called.
        public static string lastOpenedURL { get; private set; }
        public static bool quitRequested { get; private set; }

        public static void OpenURL(string url) { lastOpenedURL = url; }
        public static void Quit()
        {
            quitRequested = true;
            PlayerPrefs.Save();
        }

        internal static void ResetState()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            lastOpenedURL = null;
            quitRequested = false;
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum ThreadPriority
    {
        BelowNormal = 1,
        High = 4,
    }
}

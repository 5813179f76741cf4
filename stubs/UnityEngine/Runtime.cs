// Stand-in for the Unity engine: Time, Input, Application and its enums, PlayerPrefs, Debug, Resources
// and Random. Platform, language, reachability and the screen are settings of the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; private set; }

        /// <summary>Scaled time since the start.</summary>
        public static float time { get; private set; }

        /// <summary>Unscaled time since the start.</summary>
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = realtimeSinceStartup = 0f;
        }
    }

    /// <summary>Input that the host feeds is seen during the next frame only.</summary>
    public static class Input
    {
        private static bool tapFed, tapDown;
        private static readonly HashSet<string> buttonsFed = new HashSet<string>(), buttonsDown = new HashSet<string>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reports a press in this stub, unlike Unity, where buttons 1 and 2
        /// report their own presses.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapDown; }

        /// <summary>
        /// A name that was never fed gives false in this stub, while Unity throws for a button not
        /// set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

        /// <summary>The host: a tap at a screen point.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            mousePosition = screenPoint;
            tapFed = true;
        }

        /// <summary>The host: a press of a virtual button such as "Cancel".</summary>
        public static void PressButton(string buttonName) { buttonsFed.Add(buttonName); }

        internal static void BeginFrame()
        {
            tapDown = tapFed;
            tapFed = false;
            buttonsDown.UnionWith(buttonsFed);
            buttonsFed.Clear();
        }

        internal static void EndFrame()
        {
            tapDown = false;
            buttonsDown.Clear();
        }

        internal static void Reset()
        {
            tapFed = false;
            buttonsFed.Clear();
            EndFrame();
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

    public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Portuguese, Russian, Spanish, Thai, ChineseSimplified, ChineseTraditional, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static Application() { Reset(); }

        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static NetworkReachability internetReachability { get; set; }

        public static string loadedLevelName { get { return SceneManagement.SceneManager.activeSceneName; } }

        /// <summary>
        /// This stub only prints the URL, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        /// <summary>Takes effect at the end of the frame: OnApplicationQuit is sent to every script.</summary>
        public static void Quit() { PlayerLoop.quitRequested = true; }

        internal static void Reset()
        {
            // These fixed defaults stand for the device, which Unity reads from the real platform,
            // system language and network.
            platform = RuntimePlatform.LinuxPlayer;
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    /// <summary>Saved to the file that PLAYERPREFS_FILE names (PlayerPrefs.txt in the working folder without it).</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        private static Dictionary<string, string> Read()
        {
            if (!File.Exists(path)) return new Dictionary<string, string>();
            return File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            // Each set rewrites the file at once, whereas Unity keeps changes in memory until Save
            // or quit.
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static void SetInt(string key, int value) { Write(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key) { return Read().TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }

        public static void SetFloat(string key, float value) { Write(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key) { return Read().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }

        public static void LogException(Exception exception) { Console.WriteLine("[Exception] " + exception.GetType().Name + ": " + exception.Message); }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }

        /// <summary>The host: makes an asset loadable by path. A GameObject leaves the scene and becomes a prefab.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject go) PlayerLoop.objects.Remove(go);
            assets[path] = asset;
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }
}

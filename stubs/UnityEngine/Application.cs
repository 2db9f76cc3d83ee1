// Headless stand-in of the Unity engine: Application (paths settable by the host), Debug (counted log),
// Time (advanced by the host's frames), Screen, SystemInfo and the enums they use.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Only some of Unity's platforms are listed, each with Unity's number.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        private static string _persistentDataPath;
        private static string _temporaryCachePath;
        private static string _dataPath;
        private static string _streamingAssetsPath;
        private static readonly List<string> openedUrls = new List<string>();

        /// <summary>The project's src/ directory, found upward from the program's directory.</summary>
        public static string ProjectSourcePath
        {
            get
            {
                foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "src");
                return Path.Combine(Directory.GetCurrentDirectory(), "src");
            }
        }

        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity, where the path is fixed and read-only, the first read falls back
                // to a folder under the system temp directory, and setting it (here or by the
                // host) creates the directory and calls PlayerPrefs.Reload.
                if (_persistentDataPath == null) persistentDataPath = Path.Combine(Path.GetTempPath(), "headless-unity", "persistent");
                return _persistentDataPath;
            }
            set
            {
                _persistentDataPath = value;
                Directory.CreateDirectory(value);
                PlayerPrefs.Reload();
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                if (_temporaryCachePath == null) temporaryCachePath = Path.Combine(Path.GetTempPath(), "headless-unity", "cache");
                return _temporaryCachePath;
            }
            set { _temporaryCachePath = value; Directory.CreateDirectory(value); }
        }

        public static string dataPath
        {
            get { return _dataPath ?? (_dataPath = ProjectSourcePath); }
            set { _dataPath = value; }
        }

        public static string streamingAssetsPath
        {
            get { return _streamingAssetsPath ?? (_streamingAssetsPath = Path.Combine(ProjectSourcePath, "StreamingAssets")); }
            set { _streamingAssetsPath = value; }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Settable by the host or a test to play a lost connection.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// These are fixed answers where Unity reports the running state: it is always playing and
        /// never in the editor.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static bool isEditor { get { return false; } }

        public static string version { get; set; } = "1.0";

        /// <summary>Every URL that OpenURL was asked to open, oldest first.</summary>
        public static IList<string> OpenedUrls { get { return openedUrls; } }

        /// <summary>
        /// Unity opens the URL; this stub only records it.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); }

        /// <summary>
        /// Unity ends the app; here the quit callbacks run once and a flag is set, and later calls
        /// do nothing.
        /// </summary>
        public static void Quit()
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.QuitCallbacks();
            EngineLoop.QuitRequested = true;
        }

        internal static void ResetState()
        {
            openedUrls.Clear();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            EngineLoop.CountLog(type, condition, stackTrace);
            LogCallback handlers = logMessageReceived;
            if (handlers == null) return;
            foreach (LogCallback h in handlers.GetInvocationList())
            {
                try { h(condition, stackTrace, type); }
                catch (Exception e) { EngineLoop.CountLog(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace); }
            }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        private static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        private static string Trace() { return new StackTrace(2, false).ToString(); }

        /// <summary>
        /// Plain logs and warnings carry an empty stack trace, where Unity supplies one; overloads
        /// taking a context ignore it.
        /// </summary>
        public static void Log(object message) { Application.RaiseLog(Text(message), "", LogType.Log); }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Application.RaiseLog(Text(message), "", LogType.Warning); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }

        public static void LogError(object message) { Application.RaiseLog(Text(message), Trace(), LogType.Error); }

        public static void LogError(object message, Object context) { Application.RaiseLog(Text(message), Trace(), LogType.Error); }

        public static void LogErrorFormat(string format, params object[] args) { Application.RaiseLog(string.Format(format, args), Trace(), LogType.Error); }

        public static void LogException(Exception exception)
        {
            if (exception == null) return;
            Application.RaiseLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// It is measured from the first use of Time, not from the engine's start as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        private static float levelLoadTime;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void LevelLoaded() { levelLoadTime = time; }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
            levelLoadTime = 0f;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
        public static float dpi { get; set; } = 326f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string deviceModel { get { return "Headless"; } }
    }

    public static class Caching
    {
        /// <summary>
        /// It clears nothing and always reports success.
        /// </summary>
        public static bool CleanCache()
        {
            return true;
        }
    }
}

// Stand-in for Unity's player services: Input (fed by the host), PlayerPrefs (kept in one file),
// Application, Screen (a stand-in display), QualitySettings, RenderSettings, Cursor, Debug,
// SystemInfo. Values are kept; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's player services with values held in static state that the host sets and the
    /// game reads; nothing is drawn, and several members return fixed values where Unity queries
    /// the device or the project settings. Key state is copied from the host's pending set at the
    /// start of each frame, so changes only show up after the next frame begins.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
        JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
        JoystickButton18, JoystickButton19
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>Input as the game reads it; the host sets keys, axes, pads, mouse and touches.</summary>
    public static partial class Input
    {
        static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>(), s_Now = new HashSet<KeyCode>(), s_Before = new HashSet<KeyCode>();
        static Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Dictionary<string, bool> s_Buttons = new Dictionary<string, bool>();
        static string[] s_Joysticks = new string[0];
        static List<Touch> s_Touches = new List<Touch>();

        // ---- host ----
        public static void SetKey(KeyCode key, bool down) { if (down) s_Pending.Add(key); else s_Pending.Remove(key); }
        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;
        public static void SetButton(string buttonName, bool down) => s_Buttons[buttonName] = down;
        public static void SetJoystickNames(params string[] names) => s_Joysticks = names;
        public static void SetTouches(params Touch[] touches) => s_Touches = touches.ToList();
        public static void SetMousePosition(Vector3 p) => mousePosition = p;
        /// <summary>Whether the device has a touch screen; without a call, mobile platforms have one.</summary>
        public static void SetTouchSupported(bool supported) => s_TouchSupported = supported;
        static bool? s_TouchSupported;
        internal static void ResetAll()
        {
            s_Pending.Clear(); s_Now.Clear(); s_Before.Clear(); s_Axes.Clear(); s_Buttons.Clear();
            s_Joysticks = new string[0]; s_Touches.Clear(); mousePosition = Vector3.zero; s_TouchSupported = null;
        }
        internal static void BeginFrame()
        {
            s_Before = s_Now;
            s_Now = new HashSet<KeyCode>(s_Pending);
        }

        // ---- game ----
        public static bool GetKey(KeyCode key) => s_Now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Now.Contains(key) && !s_Before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !s_Now.Contains(key) && s_Before.Contains(key);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Parse(name));
        static KeyCode Parse(string name)
        {
            name = name.Trim().ToLowerInvariant();
            switch (name)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "enter": case "return": return KeyCode.Return;
                case "left shift": return KeyCode.LeftShift;
                case "escape": return KeyCode.Escape;
                case "space": return KeyCode.Space;
                case "tab": return KeyCode.Tab;
            }
            // An unknown key name gives KeyCode.None here, so the GetKey family returns false,
            // unlike Unity, which throws an ArgumentException.
            return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static Vector3 mousePosition { get; private set; }
        public static bool anyKey => s_Now.Count > 0;
        public static bool anyKeyDown => s_Now.Any(k => !s_Before.Contains(k));

        /// <summary>Axes as Unity's default input settings: Horizontal and Vertical follow the arrows and WASD.</summary>
        public static float GetAxisRaw(string axisName)
        {
            float v = s_Axes.TryGetValue(axisName, out var f) ? f : 0f;
            if (axisName == "Horizontal")
                v += (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
            else if (axisName == "Vertical")
                v += (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
            return Mathf.Clamp(v, -1f, 1f);
        }
        /// <summary>
        /// This stub has no smoothing, so GetAxis equals GetAxisRaw; in Unity, GetAxis eases
        /// keyboard input toward its target by the axis's sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        static bool ButtonKeys(string name, Func<KeyCode, bool> test)
        {
            switch (name)
            {
                case "Fire1": return test(KeyCode.Mouse0) || test(KeyCode.LeftControl);
                case "Fire2": return test(KeyCode.Mouse1) || test(KeyCode.LeftAlt);
                case "Jump": return test(KeyCode.Space);
                case "Submit": return test(KeyCode.Return) || test(KeyCode.JoystickButton0);
                case "Cancel": return test(KeyCode.Escape) || test(KeyCode.JoystickButton1);
            }
            // An unknown button name gives false here, unlike Unity, which throws an
            // ArgumentException for a button that is not set up.
            return false;
        }
        public static bool GetButton(string name) => ButtonKeys(name, GetKey) || (s_Buttons.TryGetValue(name, out var b) && b);
        public static bool GetButtonDown(string name) => ButtonKeys(name, GetKeyDown);
        public static bool GetButtonUp(string name) => ButtonKeys(name, GetKeyUp);
        public static string[] GetJoystickNames() => s_Joysticks.ToArray();
        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Touch[] touches => s_Touches.ToArray();
        public static bool touchSupported => s_TouchSupported ?? Application.isMobilePlatform;
        /// <summary>
        /// The setter only stores the value; touches are passed through however many the host sets.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;
    }

    /// <summary>Kept in one text file (path from UNITY_PLAYERPREFS, else under the user's local data folder), written on every change.</summary>
    public static partial class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_Path;

        static string PathNow()
        {
            string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
            if (string.IsNullOrEmpty(p))
                p = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.txt");
            return p;
        }

        static Dictionary<string, object> Values
        {
            get
            {
                string p = PathNow();
                if (s_Values != null && p == s_Path) return s_Values;
                s_Path = p;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(p))
                    foreach (var line in File.ReadAllLines(p))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Unescape(parts[1]), val = Unescape(parts[2]);
                        if (parts[0] == "i") s_Values[key] = int.Parse(val);
                        else if (parts[0] == "f") s_Values[key] = float.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                        else s_Values[key] = val;
                    }
                return s_Values;
            }
        }
        internal static void Reload() { s_Values = null; }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(s_Path)));
            File.WriteAllText(s_Path, sb.ToString());
        }
        /// <summary>
        /// Each change writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32
    }
    public enum SystemLanguage { English, Spanish, Italian, German, French, Russian, Unknown }

    public static partial class Application
    {
        /// <summary>The platform the host runs the game as; a desktop player unless the host says otherwise.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isConsolePlatform => platform == RuntimePlatform.PS4 || platform == RuntimePlatform.XboxOne || platform == RuntimePlatform.Switch;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// This is a fixed value, whereas Unity returns the version from the player settings.
        /// </summary>
        public static string version => "1.0";
        /// <summary>
        /// This is always English, unlike Unity, which reports the operating system's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string dataPath => Directory.GetCurrentDirectory();
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
                return string.IsNullOrEmpty(p) ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin") : p;
            }
        }
        /// <summary>Set once the game asked to quit; the host ends its loop on it.</summary>
        public static bool quitRequested { get; internal set; }
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// This only logs the URL and opens nothing, unlike Unity, which hands the URL to the
        /// operating system.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public partial struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static partial class Screen
    {
        /// <summary>The stand-in display's modes, smallest first.</summary>
        static readonly Resolution[] s_Modes =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1366, height = 768, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };
        public static Resolution[] resolutions => s_Modes.ToArray();
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>As in Unity, a switch asked for in a frame takes effect when that frame is finished.</summary>
        public static bool fullScreen { get => s_FullScreen; set => s_Next = (s_Next.w, s_Next.h, value); }
        static bool s_FullScreen = true;
        static (int w, int h, bool full) s_Next = (1920, 1080, true);
        public static FullScreenMode fullScreenMode { get => fullScreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; set => fullScreen = value != FullScreenMode.Windowed; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// This is a fixed value rather than the display's real density.
        /// </summary>
        public static float dpi => 96f;
        public static void SetResolution(int w, int h, bool full) { s_Next = (w, h, full); }
        /// <summary>
        /// The preferred refresh rate is ignored, and currentResolution always reports 60.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) => SetResolution(w, h, full);
        public static void SetResolution(int w, int h, FullScreenMode mode) => SetResolution(w, h, mode != FullScreenMode.Windowed);
        internal static void EndOfFrame() { width = s_Next.w; height = s_Next.h; s_FullScreen = s_Next.full; }
        internal static void ResetAll() { s_Next = (1920, 1080, true); EndOfFrame(); sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
    public enum ShadowResolution { Low, Medium, High, VeryHigh }
    public enum ShadowQuality { Disable, HardOnly, All }

    public static partial class QualitySettings
    {
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int s_Level = 5;
        public static int GetQualityLevel() => s_Level;
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.High;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static int shadowCascades { get; set; } = 4;
        public static float shadowDistance { get; set; } = 150f;
        public static int vSyncCount { get; set; } = 1;
        public static int masterTextureLimit { get; set; }
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static float lodBias { get; set; } = 1f;
        internal static void ResetAll()
        {
            s_Level = 5; anisotropicFiltering = AnisotropicFiltering.Enable; shadowResolution = ShadowResolution.High;
            shadows = ShadowQuality.All; shadowCascades = 4; vSyncCount = 1; masterTextureLimit = 0; antiAliasing = 0;
        }
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public static partial class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.grey;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Material skybox { get; set; }
        public static Color ambientLight { get; set; } = Color.grey;
        public static float ambientIntensity { get; set; } = 1f;
        internal static void ResetAll() { fog = false; fogDensity = 0.01f; fogColor = Color.grey; skybox = null; }
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static partial class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static partial class Debug
    {
        /// <summary>Everything logged, in order, for the host to read.</summary>
        public static List<string> messages { get; } = new List<string>();
        static void Write(string kind, object m)
        {
            string s = m?.ToString() ?? "Null";
            messages.Add(s);
            if (Environment.GetEnvironmentVariable("UNITY_LOG") == "1") Console.Error.WriteLine(kind + s);
        }
        public static void Log(object message) => Write("", message);
        /// <summary>
        /// The context object is ignored in this stub; in the Unity editor it would link the
        /// message to that object.
        /// </summary>
        public static void Log(object message, Object context) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogException(Exception e) => Engine.Report(e);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void Break() { }
        public static bool isDebugBuild => true;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public static partial class SystemInfo
    {
        public static bool supportsImageEffects => true;
        public static DeviceType deviceType => Application.isMobilePlatform ? DeviceType.Handheld : Application.isConsolePlatform ? DeviceType.Console : DeviceType.Desktop;
        /// <summary>
        /// This is a fixed string, and the memory sizes below are also fixed rather than read from
        /// the machine.
        /// </summary>
        public static string deviceModel => "stand-in";
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 8192;
        public static int graphicsMemorySize => 2048;
    }
}

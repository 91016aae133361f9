// The scenes the start registers, built as Unity would load them from the scene files: objects,
// their components, and the public fields wired as the Inspector would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Register maps this name to BuildLanguagePicker, so this is the scene whose builder sets up
    /// the language picker.
    /// </summary>
    public const string First = "00_LangSelect";

    public static void Register()
    {
        // Each call pairs a scene name with a builder delegate, so nothing is built here; a scene
        // is built only when its delegate is invoked.
        SceneManager.RegisterScene(First, BuildLanguagePicker);
        // Both main menus share BuildMainMenu and differ only in the flag the lambda passes. In
        // the same way, both levels pass their own scene name to BuildLevel.
        SceneManager.RegisterScene("01_MainMenu_LOCKED", () => BuildMainMenu(true));
        SceneManager.RegisterScene("01_MainMenu", () => BuildMainMenu(false));
        SceneManager.RegisterScene("00_W00_LOCKED", () => BuildLevel("00_W00_LOCKED"));
        SceneManager.RegisterScene("00_W00", () => BuildLevel("00_W00"));
    }

    // ---- helpers ----
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // With worldPositionStays false, the new object keeps its default local position, rotation
        // and scale under the parent. A null parent leaves it at the root.
        if (parent != null) go.transform.SetParent(parent, false);
        // Callers pass false for objects that must start hidden, such as Loading, LeftArrow and
        // the four icons.
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, Transform parent, string text, bool active = true)
    {
        var t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Picture(string name, Transform parent, Color color, bool active = true)
    {
        var i = Obj(name, parent, active).AddComponent<Image>();
        i.color = color;
        return i;
    }

    /// <summary>A menu entry: its label, the outline that marks it and the enabler the menus switch.</summary>
    public static T Entry<T>(string name, Transform parent, string text, bool active = true) where T : Component
    {
        // Every component goes on the label's one GameObject, and the caller gets back only the
        // added T.
        var t = Label(name, parent, text, active);
        t.gameObject.AddComponent<Outline>().effectColor = Color.black;
        t.gameObject.AddComponent<SettingButtonEnabler>();
        return t.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The clip is mono at 44100 samples a second and is not streamed. For example, the default
    /// half second gives (int)(44100 * 0.5) = 22050 samples.
    /// </summary>
    public static AudioClip Clip(string name, float seconds = 0.5f) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

    /// <summary>The object every scene has: GameManager with its language manager.</summary>
    public static GameManager GameManagerObject(bool lockMouse)
    {
        var go = Obj("-GameManager");
        go.AddComponent<FPH_LanguageManager>();
        go.AddComponent<DetectAndroidTV>();
        // All three components sit on the one -GameManager object. The returned GameManager has
        // lockMouse set and takes its pause-screen AudioSource from that same object.
        var gm = go.AddComponent<GameManager>();
        gm.lockMouse = lockMouse;
        gm.pauseScreen_AudioSource = go.AddComponent<AudioSource>();
        return gm;
    }

    // ---- the first scene: the language picker ----
    static void BuildLanguagePicker()
    {
        // The picker scene leaves the mouse unlocked. The Canvas goes on a root object, and every
        // picker element is a child of it.
        GameManagerObject(false);
        var canvas = Obj("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        var picker = Obj("LanguageSelector", canvas).AddComponent<PC_LangSlector>();
        picker.currLanguageText = Label("CurrentLanguage", canvas, "LANGUAGE:");
        picker.languageText = Label("Language", canvas, "ENGLISH");
        picker.confirmText = Label("Confirm", canvas, "CONFIRM");
        picker.loadingSprite = Picture("Loading", canvas, Color.white, false);
        picker.rightArrow = Obj("RightArrow", canvas);
        picker.leftArrow = Obj("LeftArrow", canvas, false);
        picker.resSett = Obj("ResolutionSetting", canvas);
        picker.qualitySett = Obj("QualitySetting", canvas);
        picker.shadowSett = Obj("ShadowSetting", canvas);
        picker.backIconXbox = Obj("BackIcon", canvas, false);
        picker.resIconXbox = Obj("ResolutionIcon", canvas, false);
        picker.qualityIconXbox = Obj("QualityIcon", canvas, false);
        picker.shadowIconXbox = Obj("ShadowIcon", canvas, false);
    }
}

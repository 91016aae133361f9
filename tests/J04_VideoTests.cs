// Video settings.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Drives the Video settings screen through the menu with key presses, and also builds settings
/// managers, selection screens and camera effects directly. OpenVideo and Value are shared with the
/// saving and pause tests. SelectionScreen and Field fill a selection component's public fields by
/// reflection, so the PC and console variants can be tested without a prepared scene. Most tests
/// check up to three places where a setting lands: the engine's quality state or post-processing
/// profile, the row's label and icon, and its PlayerPrefs key.
/// </summary>
public class J04_VideoTests : Play
{
    /// <summary>A later start (language chosen) on the menu, then Settings and its first row, Video.</summary>
    internal static void OpenVideo()
    {
        PlayerPrefs.SetInt("keyLang", 0);
        StartGame();
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.Return);
    }

    internal static void Move(KeyCode key, int times) { for (int i = 0; i < times; i++) Press(key); }
    internal static string Value(string row) => Get<Text>(row + "Value").text;
    /// <summary>
    /// Reads the sprite name of the first child Image under a row's value label, the lever or check
    /// icon shown beside the value.
    /// </summary>
    static string IconOf(string row) => Find(row + "Value").transform.GetChild(0).GetComponent<Image>().sprite.name;

    [Fact]
    public void J04_ShadowsAntialiasingAndFullscreenStepApplyShowAndAreSaved()
    {
        // Rows are counted from Resolution at 0. Shadows at row 4 drops one level to MEDIUM,
        // Antialiasing at row 6 rises one level, and FullScreen at row 1 is toggled off by Return
        // after five Up presses.
        OpenVideo();
        Assert.Contains("SHADOWS", ShownTexts());
        Assert.Equal("ENABLED", Value("Anisotropic"));
        Move(KeyCode.DownArrow, 4);
        Press(KeyCode.LeftArrow);
        Move(KeyCode.DownArrow, 2);
        Press(KeyCode.RightArrow);
        Move(KeyCode.UpArrow, 5);
        Press(KeyCode.Return);

        Assert.Equal(ShadowResolution.Medium, QualitySettings.shadowResolution);
        Assert.False(Screen.fullScreen);
        var profile = Object.FindObjectOfType<PostProcessingBehaviour>().profile;
        Assert.True(profile.antialiasing.enabled);
        Assert.Equal(AntialiasingModel.FxaaPreset.Quality, profile.antialiasing.settings.fxaaSettings.preset);
        Assert.Equal(("MEDIUM", "QUALITY", "DISABLED"), (Value("Shadows"), Value("Antialiasing"), Value("FullScreen")));
        Assert.Equal(("Lever1", "Lever4", "CheckNo"), (IconOf("Shadows"), IconOf("Antialiasing"), IconOf("FullScreen")));
        // Stored antialiasing level 4 is one Right press above its starting level 3; shadows
        // MEDIUM is stored as 1 and fullscreen off as 0.
        Assert.Equal((1, 4, 0), (PlayerPrefs.GetInt("keyShadow"), PlayerPrefs.GetInt("keyAA"), PlayerPrefs.GetInt("keyFullScreen")));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RowsClampAtTheirEndsAndOnlyTheHighlightedRowReacts()
    {
        OpenVideo();
        // Textures is row 3. It starts at FULL (limit 0), so Right is held at the top. Four Left
        // presses reach EIGHTH (limit 3) after three, and the fourth is held at the bottom, while
        // the unselected Shadows row keeps High.
        Move(KeyCode.DownArrow, 3);
        Press(KeyCode.RightArrow);
        Assert.Equal(("FULL", 0), (Value("Textures"), QualitySettings.masterTextureLimit));
        Move(KeyCode.LeftArrow, 4);
        Assert.Equal(("EIGHTH", 3), (Value("Textures"), QualitySettings.masterTextureLimit));
        Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);

        // Seven rows further is Gamma. Starting from 1 in steps of 0.05, ten Right presses reach
        // the 1.5 ceiling and the last two are held. From 1.5, sixteen Left presses reach the 0.7
        // floor and the seventeenth is held.
        Move(KeyCode.DownArrow, 7);
        Move(KeyCode.RightArrow, 12);
        Assert.Equal(1.5f, GammaCorrection.global_brightnessAmount);
        Move(KeyCode.LeftArrow, 17);
        Assert.Equal(("0.7", 0.7f), (Value("Gamma"), PlayerPrefs.GetFloat("keyGammaCorr")));
        // The GammaCorrection component is expected to pick up the global value only after a
        // frame.
        Frames(1);
        Assert.Equal(0.7f, Object.FindObjectOfType<GammaCorrection>().brightnessAmount);
    }

    [Fact]
    public void ResolutionRowListsTheDisplayModesAndConfirmsTheShownOne()
    {
        OpenVideo();
        Assert.Equal("1920x1080", Value("Resolution"));
        // The row's list is expected to hold the same widths, in the same order, as
        // Screen.resolutions.
        Assert.Equal(Screen.resolutions.Select(r => r.width), ResolutionsManger.resList.Select(r => r.width));
        // Return on the shown mode stores its width and height even though the mode is unchanged.
        Press(KeyCode.Return);
        Assert.Equal((1920, 1080), (PlayerPrefs.GetInt("keyResWidth"), PlayerPrefs.GetInt("keyResHeight")));
        // Five steps left of 1920x1080 is 1280x720, and one step right from there is 1366x768,
        // which Return applies while fullscreen stays on.
        Move(KeyCode.LeftArrow, 5);
        Assert.Equal("1280x720", Value("Resolution"));
        Press(KeyCode.RightArrow);
        Press(KeyCode.Return);
        Assert.Equal((1366, 768, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal(1366, PlayerPrefs.GetInt("keyResWidth"));

        OpenVideo();
        Move(KeyCode.RightArrow, 4);
        Assert.Equal("1920x1080", Value("Resolution"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ManagersMapTheirLevelsOntoQualitySettingsAndTheProfile()
    {
        GameObject managers = null;
        // The authored profile enables antialiasing and motion blur. The later asserts require the
        // camera to end up with a different profile object while the authored one keeps its
        // antialiasing enabled.
        var authored = new PostProcessingProfile();
        authored.antialiasing.enabled = authored.motionBlur.enabled = true;
        EngineHost.Build(() =>
        {
            managers = new GameObject("Managers");
            foreach (var t in new[] { typeof(ShadowsManager), typeof(TextureQualityManager), typeof(ShadowsCascadeManager), typeof(VsyncManager),
                typeof(AntialiasingManager), typeof(AmbientOcclusionManger), typeof(MotionBloorManager), typeof(SsrManager) })
                managers.AddComponent(t);
            var cam = new GameObject("Camera");
            cam.AddComponent<PostProcessingBehaviour>().profile = authored;
            cam.AddComponent<PostProcessingManger>().gameManager = managers;
        });
        Frames(1);
        // Level i sets ShadowResolution i and a texture limit of 3 - i; for example, level 0 gives
        // limit 3 and level 3 gives limit 0 (full textures).
        for (int i = 0; i < 4; i++)
        {
            var shadows = managers.GetComponent<ShadowsManager>();
            shadows.shadowQualityInt = i; shadows.SetShadowQuality();
            var texture = managers.GetComponent<TextureQualityManager>();
            texture.textureQualityInt = i; texture.SetTextureQuality();
            Assert.Equal(((ShadowResolution)i, 3 - i), (QualitySettings.shadowResolution, QualitySettings.masterTextureLimit));
        }
        // Cascade level i gives 2 * i cascades, so levels 0, 1 and 2 give 0, 2 and 4.
        for (int i = 0; i < 3; i++)
        {
            var cascades = managers.GetComponent<ShadowsCascadeManager>();
            cascades.shadCascInt = i; cascades.SetCascade();
            Assert.Equal(2 * i, QualitySettings.shadowCascades);
        }
        managers.GetComponent<VsyncManager>().vsyncInt = 0;
        managers.GetComponent<VsyncManager>().SetVsync();
        Assert.Equal(0, QualitySettings.vSyncCount);

        // These fields are set without calling any setter. One frame later the profile must
        // reflect them: antialiasing 0 is off, ambient occlusion 1 uses the Lowest sample count,
        // and SSR 2 uses the High resolution.
        managers.GetComponent<AntialiasingManager>().aliasingInt = 0;
        managers.GetComponent<AmbientOcclusionManger>().ambientOcclusionInt = 1;
        // ToggleBlur turns blur off here and stores keyBlur as 0.
        managers.GetComponent<MotionBloorManager>().ToggleBlur();
        managers.GetComponent<SsrManager>().ssrInt = 2;
        Frames(1);
        var profile = Object.FindObjectOfType<PostProcessingBehaviour>().profile;
        Assert.True(profile != authored && authored.antialiasing.enabled);
        Assert.False(profile.antialiasing.enabled || profile.motionBlur.enabled);
        Assert.True(profile.ambientOcclusion.enabled && profile.screenSpaceReflection.enabled);
        Assert.Equal(AmbientOcclusionModel.SampleCount.Lowest, profile.ambientOcclusion.settings.sampleCount);
        Assert.Equal(ScreenSpaceReflectionModel.SSRResolution.High, profile.screenSpaceReflection.settings.reflection.reflectionQuality);
        Assert.Equal(0, PlayerPrefs.GetInt("keyBlur"));
    }

    [Fact]
    public void SetResOnAwakeAppliesTheSavedModeForTheDisplaysAspect()
    {
        // Stored resolution index 2 is expected to give a windowed 853x480. The stored quality and
        // shadow keys lead to quality level 4 and shadows disabled, and the screen never sleeps.
        PlayerPrefs.SetInt("keyResolution", 2);
        PlayerPrefs.SetInt("keyQuality", 1);
        PlayerPrefs.SetInt("keyShadow", 1);
        EngineHost.Build(() => new GameObject("Display").AddComponent<SetResOnAwake>());
        Frames(1);
        Assert.Equal((853, 480, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal((4, ShadowQuality.Disable, SleepTimeout.NeverSleep), (QualitySettings.GetQualityLevel(), QualitySettings.shadows, Screen.sleepTimeout));

        // Changing the stored index to 0 and adding a second instance must still leave the height
        // at 480.
        PlayerPrefs.SetInt("keyResolution", 0);
        EngineHost.Build(() => new GameObject("Again").AddComponent<SetResOnAwake>());
        Frames(1);
        Assert.Equal(480, Screen.height);
    }

    [Fact]
    public void SelectedPostRowsStepTheirManagersWithinTheirRange()
    {
        Text bloom = null, chroma = null, vignette = null, cascade = null;
        SettingsScreen_Vignette vignetteRow = null;
        EngineHost.Build(() =>
        {
            var m = new GameObject("Managers");
            var b = Row<SettingsScreen_Bloom>("Bloom", out bloom); b.bloomMngr = m.AddComponent<BloomManager>(); b.bloomSettText = bloom;
            var c = Row<SettingsScreen_Chroma>("Chroma", out chroma); c.chromaMngr = m.AddComponent<ChromaAberManager>(); c.chromaSettText = chroma;
            var v = vignetteRow = Row<SettingsScreen_Vignette>("Vignette", out vignette); v.vignetteMngr = m.AddComponent<VignetteManager>(); v.vignetteSettText = vignette;
            // Each row is built already selected, so all four react to the same arrow presses.
            var s = Row<SettingsScreen_ShadowCascade>("Cascade", out cascade); s.cascaMngr = m.AddComponent<ShadowsCascadeManager>(); s.antiaMngrText = cascade;
        });
        Frames(1);
        Assert.Equal(new[] { "Bloom: Enabled", "Chromatic Aberration: Enabled", "Vignette: Enabled", "Shadows Cascades: Four Cascades" },
            new[] { bloom.text, chroma.text, vignette.text, cascade.text });
        // Three Left presses take every row to its lowest value. For cascades, the third press is
        // held at No Cascade.
        Move(KeyCode.LeftArrow, 3);
        Assert.Equal(new[] { "Bloom: Disabled", "Chromatic Aberration: Disabled", "Vignette: Disabled", "Shadows Cascades: No Cascade" },
            new[] { bloom.text, chroma.text, vignette.text, cascade.text });
        Assert.Equal(0, QualitySettings.shadowCascades);
        // Once the Vignette row is deselected it must ignore the keys and stay Disabled while the
        // others rise again.
        vignetteRow.selected = false;
        Move(KeyCode.RightArrow, 3);
        Assert.Equal(new[] { "Bloom: Enabled", "Chromatic Aberration: Enabled", "Vignette: Disabled", "Shadows Cascades: Four Cascade" },
            new[] { bloom.text, chroma.text, vignette.text, cascade.text });
        Assert.Equal(4, QualitySettings.shadowCascades);
    }

    static T Row<T>(string name, out Text text) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        text = go.AddComponent<Text>();
        var row = go.AddComponent<T>();
        // The selected field is set by reflection because Row only knows T as a MonoBehaviour.
        row.GetType().GetField("selected").SetValue(row, true);
        return row;
    }

    [Theory]
    [InlineData(typeof(SettingsScreen_ManageSelection))]
    [InlineData(typeof(SettingsScreen_ManageSelectionConsole))]
    public void SettingsScreenSelectionWrapsAndReachesResetAndBack(System.Type type)
    {
        MonoBehaviour sel = null;
        GameObject main = null, screen = null;
        Text gamma = null, aa = null;
        EngineHost.Build(() =>
        {
            main = new GameObject("PauseMain");
            screen = new GameObject("PauseSettings");
            sel = SelectionScreen(type, main, screen);
            var reset = Field<SettingsScreen_Reset>(sel, "buttonReset_Script");
            reset.antiaMngr = new GameObject("AA").AddComponent<AntialiasingManager>();
            reset.gammaCorrText = gamma = reset.gameObject.AddComponent<Text>();
            reset.antiaMngrText = aa = new GameObject("AAText").AddComponent<Text>();
        });
        // The main pause panel starts hidden, as it is when the settings screen is open.
        main.SetActive(false);
        // Gamma starts away from 1 so the reset can be seen moving it back.
        GammaCorrection.global_brightnessAmount = 1.3f;
        Frames(1);
        // The first row starts outlined in red, and its script is selected.
        Assert.Equal(Color.red, Field<Outline>(sel, "button01_Outline").effectColor);
        Assert.True((bool)Field<MonoBehaviour>(sel, "button01_Script").GetType().GetField("selected").GetValue(Field<MonoBehaviour>(sel, "button01_Script")));

        // Up wraps from the first row to Back, and a second Up reaches Reset.
        Move(KeyCode.UpArrow, 2);
        Assert.Equal((Color.red, Color.black), (Field<Outline>(sel, "buttonReset_Outline").effectColor, Field<Outline>(sel, "button01_Outline").effectColor));
        Press(KeyCode.Return);
        Assert.Equal((0, 1f), (Field<SettingsScreen_Reset>(sel, "buttonReset_Script").antiaMngr.aliasingInt, GammaCorrection.global_brightnessAmount));
        // The GetInt default of 3 means a result of 0 proves the reset actually wrote keyAA.
        Assert.Equal((0, "DISABLED"), (PlayerPrefs.GetInt("keyAA", 3), AntialiasingManager.aaModeString));
        Assert.Equal(("Gamma Correction: 1", "Antialiasing: Disabled"), (gamma.text, aa.text));

        // Two Down presses go from Reset through Back to the first row.
        Move(KeyCode.DownArrow, 2);
        // One press per outline cycles through every row; exactly one outline must be red at each
        // step, and the cursor ends on the first row again.
        var outlines = type.GetFields().Where(f => f.FieldType == typeof(Outline)).Select(f => (Outline)f.GetValue(sel)).ToArray();
        foreach (var _ in outlines)
        {
            Assert.Single(outlines, o => o.effectColor == Color.red);
            Press(KeyCode.DownArrow);
        }
        Assert.Equal(Color.red, Field<Outline>(sel, "button01_Outline").effectColor);
        // Up from the first row selects Back, and Return shows the main panel while hiding this
        // screen.
        Press(KeyCode.UpArrow);
        Assert.Equal(Color.red, Field<Outline>(sel, "buttonBack_Outline").effectColor);
        Press(KeyCode.Return);
        Assert.True(main.activeSelf);
        Assert.False(screen.activeSelf);
    }

    /// <summary>A pause-menu selection screen: each entry an outlined row with its script, Back returning to main.</summary>
    internal static MonoBehaviour SelectionScreen(System.Type type, GameObject main, GameObject screen)
    {
        // Fields of GameObject type all receive the screen, sounds get an AudioSource and a test
        // clip, and each Outline gets its own object named after the field.
        var sel = (MonoBehaviour)screen.AddComponent(type);
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(sel, screen);
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(sel, screen.AddComponent<AudioSource>());
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(sel, Scenes.Clip("Move"));
            else if (f.FieldType == typeof(SaveManager)) f.SetValue(sel, screen.AddComponent<SaveManager>());
            else if (f.FieldType == typeof(Outline)) f.SetValue(sel, Scenes.Obj(f.Name, null, false).AddComponent<Outline>());
            else f.SetValue(sel, Field<Outline>(sel, f.Name.Replace("_Script", "_Outline")).gameObject.AddComponent(f.FieldType));
        }
        var back = Field<SettingsScreen_Back>(sel, "buttonBack_Script");
        // Back receives both panels so its Return can swap which one is active.
        back.PauseUI_Main = main; back.PauseUI_Settings = screen;
        return sel;
    }

    /// <summary>
    /// Reads a public instance field by name. If no such field exists, GetField returns null and
    /// the call throws.
    /// </summary>
    internal static T Field<T>(object o, string name) => (T)o.GetType().GetField(name).GetValue(o);

    [Fact]
    public void ImageEffectsFollowTheChosenLevels()
    {
        GameObject cam = null;
        Settings_PostProc post = null;
        EngineHost.Build(() =>
        {
            cam = new GameObject("Camera");
            cam.AddComponent<Camera>();
            cam.AddComponent<Bloom>().quality = Bloom.BloomQuality.Cheap;
            cam.AddComponent<CameraMotionBlur>().enabled = false;
            cam.AddComponent<VignetteAndChromaticAberration>();
            post = cam.AddComponent<Settings_PostProc>();
            post.playerCamera = cam.GetComponent<Camera>();
            cam.AddComponent<Settings_SetPostProc>().settPostProc = post;
        });
        // Two frames let the effect components start. Bloom level 1 leaves Bloom enabled, and blur
        // level 0 keeps CameraMotionBlur disabled.
        Frames(2);
        Assert.Equal((1, 0, 1), (post.bloomInt, post.blurInt, post.chromaInt));
        Assert.True(cam.GetComponent<Bloom>().enabled && !cam.GetComponent<CameraMotionBlur>().enabled);

        // Bloom level 2 selects High quality and chroma level 0 disables the vignette and
        // aberration effect; a later bloom level 0 turns Bloom off entirely.
        post.bloomInt = 2; post.SetBloom();
        post.chromaInt = 0; post.SetChroma();
        Frames(1);
        Assert.Equal(Bloom.BloomQuality.High, cam.GetComponent<Bloom>().quality);
        Assert.False(cam.GetComponent<VignetteAndChromaticAberration>().enabled);
        post.bloomInt = 0; post.SetBloom();
        Frames(1);
        Assert.False(cam.GetComponent<Bloom>().enabled);
    }
}

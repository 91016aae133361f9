// Saving progress and settings.
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks that reached levels and changed settings are written to PlayerPrefs and read back on a
/// later start, using the frame and time stepping of the Play base class. Level builds a scene
/// whose SaveManager marks one level and returns its save icon, so a test can check both the stored
/// progress key and the icon's show-and-fade timing. Managers builds a SaveManager that carries the
/// settings managers. NewStart separates the two halves of a test, and the values asserted after it
/// are expected to come back from PlayerPrefs. On console platforms no key may be written and no
/// stored value applied.
/// </summary>
public class J03_SavingTests : Play
{
    /// <summary>A level scene: its SaveManager with the level it marks and the hidden save icon.</summary>
    static GameObject Level(int levelInt)
    {
        // Assigned inside the build callback so the icon can be returned once the scene exists.
        GameObject icon = null;
        EngineHost.Build(() =>
        {
            var save = new GameObject("SaveManager").AddComponent<SaveManager>();
            save.levelInt = levelInt;
            // The icon starts fully transparent; the tests treat it being active as the sign that
            // a save took place.
            save.saveUi = icon = Scenes.Picture("SaveIcon", null, new Color(1, 1, 1, 0), false).gameObject;
            icon.AddComponent<SaveUICode>();
        });
        // One frame lets the SaveManager run its start logic before the caller reads PlayerPrefs
        // or the icon.
        Frames(1);
        return icon;
    }

    /// <summary>A scene whose SaveManager has the nine settings managers on its object.</summary>
    static GameObject Managers()
    {
        GameObject go = null;
        EngineHost.Build(() =>
        {
            go = new GameObject("SaveManager");
            // The managers are added before SaveManager, so they are already on the object when
            // SaveManager is added.
            foreach (var t in new[] { typeof(TextureQualityManager), typeof(AnisotropicManager), typeof(ShadowsManager), typeof(VsyncManager), typeof(AntialiasingManager),
                typeof(AmbientOcclusionManger), typeof(MotionBloorManager), typeof(SsrManager), typeof(FullScreenManger) })
                go.AddComponent(t);
            // A level of -1 never writes progress (see the next test), so this SaveManager only
            // deals with settings.
            go.AddComponent<SaveManager>().levelInt = -1;
        });
        return go;
    }

    [Fact]
    public void J03_ReachedLevelAndChangedSettingsAreLoadedOnTheNextStart()
    {
        // Reaching level 3 with nothing stored saves at once and shows the icon, which must be
        // fully opaque after 1 s, still active at 4 s, and inactive and transparent again by 4.7
        // s.
        var icon = Level(3);
        Assert.Equal(3, PlayerPrefs.GetInt("keyReachedLevel"));
        Assert.True(icon.activeSelf);
        Seconds(1f);
        Assert.Equal(1f, icon.GetComponent<Image>().color.a, 2);
        Seconds(3f);
        Assert.True(icon.activeSelf);
        Seconds(0.7f);
        Assert.False(icon.activeSelf);
        Assert.Equal(0f, icon.GetComponent<Image>().color.a, 2);

        var settings = Managers();
        // One increment from the default 1 gives a mouse sensitivity of 1.05, and shadow level 0
        // is expected to apply ShadowResolution.Low.
        settings.AddComponent<SensitivityModifier>().MouseSensitivity_Inc();
        settings.GetComponent<ShadowsManager>().shadowQualityInt = 0;
        settings.GetComponent<ShadowsManager>().SetShadowQuality();

        NewStart();
        // The static value is set back to 1 so that the 1.05 asserted later can only have come
        // from the stored key.
        GameManager.mouseSensitivity = 1f;
        settings = Managers();
        Frames(1);
        Assert.Equal(3, PlayerPrefs.GetInt("keyReachedLevel"));
        Assert.Equal((ShadowResolution.Low, 0), (QualitySettings.shadowResolution, settings.GetComponent<ShadowsManager>().shadowQualityInt));
        Assert.Equal(1.05f, GameManager.mouseSensitivity);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ProgressOnlyMovesForwardAndMinusOneNeverStartsIt()
    {
        // Level -1 neither saves nor creates the key. With 5 stored, level 3 is behind and -1 is
        // ignored, so 5 stays. Level 7 is ahead, so it is saved and the icon shows.
        Assert.False(Level(-1).activeSelf);
        Assert.False(PlayerPrefs.HasKey("keyReachedLevel"));
        PlayerPrefs.SetInt("keyReachedLevel", 5);
        Assert.False(Level(3).activeSelf);
        Assert.False(Level(-1).activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("keyReachedLevel"));
        Assert.True(Level(7).activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("keyReachedLevel"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Switch)]
    [InlineData(RuntimePlatform.XboxOne)]
    [InlineData(RuntimePlatform.PS4)]
    public void ConsolesNeitherSaveNorLoad(RuntimePlatform platform)
    {
        // A stored shadow level of 0 would give Low; shadowResolution staying High shows that
        // stored values are not applied on consoles.
        PlayerPrefs.SetInt("keyShadow", 0);
        Application.platform = platform;
        Assert.False(Level(3).activeSelf);
        Managers();
        SaveManager.SaveSett_Float("keyGammaCorr", 1.2f);
        SaveManager.SaveSett_Int("keyAA", 1);
        // Neither the level save nor the explicit SaveSett_Float and SaveSett_Int calls may create
        // any of the three keys.
        Assert.False(PlayerPrefs.HasKey("keyReachedLevel") || PlayerPrefs.HasKey("keyGammaCorr") || PlayerPrefs.HasKey("keyAA"));
        Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);
    }

    [Fact]
    public void BoolsAreKeptAsOneOrZero()
    {
        // True is stored as 1. On loading, only 1 counts as true: a stored 2 and a missing key
        // both read as false.
        GameManager.SaveBool("keyTips", true);
        Assert.Equal(1, PlayerPrefs.GetInt("keyTips"));
        GameManager.SaveBool("keyTips", false);
        Assert.False(GameManager.LoadBool("keyTips"));
        PlayerPrefs.SetInt("keyTips", 2);
        Assert.False(GameManager.LoadBool("keyTips"));
        Assert.False(GameManager.LoadBool("keyMissing"));
    }

    /// <summary>The fullscreen, anisotropic and motion blur rows' labels, and whether each is applied.</summary>
    static (string, string, string, bool, bool, bool) Toggles() =>
        (Get<Text>("FullScreenValue").text, Get<Text>("AnisotropicValue").text, Get<Text>("MotionBlurValue").text, Screen.fullScreen,
         QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable, Object.FindObjectOfType<PostProcessingBehaviour>().profile.motionBlur.enabled);

    [Fact]
    public void VideoAndControllerResetsPutTheSavedSettingsBackAndRefreshTheLabels()
    {
        J04_VideoTests.OpenVideo();
        // Fullscreen off, shadows down, anisotropic off, motion blur off.
        foreach (var (down, key) in new[] { (1, KeyCode.Return), (3, KeyCode.LeftArrow), (1, KeyCode.Return), (4, KeyCode.Return) })
        {
            for (int i = 0; i < down; i++) Press(KeyCode.DownArrow);
            Press(key);
        }
        Assert.Equal("MEDIUM", Get<Text>("ShadowsValue").text);
        Assert.Equal(("DISABLED", "DISABLED", "DISABLED", false, false, false), Toggles());
        // Two more rows down, eleven below the first, is the video reset. It must restore HIGH
        // shadows (stored 2) and the three toggles without ever writing keyAA.
        for (int i = 0; i < 2; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Equal(("HIGH", ShadowResolution.High, 2), (Get<Text>("ShadowsValue").text, QualitySettings.shadowResolution, PlayerPrefs.GetInt("keyShadow")));
        Assert.False(PlayerPrefs.HasKey("keyAA"));
        Assert.Equal(("ENABLED", "ENABLED", "ENABLED", true, true, true), Toggles());

        // The next two Down and Return pairs reach the controller screen, where Right raises mouse
        // sensitivity one step, from 1 to 1.05.
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.RightArrow);
        Assert.Equal("1.05", Get<Text>("MouseSensitivityValue").text);
        // Four rows down is that screen's reset. It puts mouse sensitivity back to 1 and stores
        // it, but leaves keyPadSensitivity unwritten.
        for (int i = 0; i < 4; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Equal(("1", 1f, 1f), (Get<Text>("MouseSensitivityValue").text, GameManager.mouseSensitivity, PlayerPrefs.GetFloat("keyMouseSensitivity")));
        Assert.False(PlayerPrefs.HasKey("keyPadSensitivity"));

        // After a new start the Video rows must still show the reset values, which are now read
        // from storage.
        NewStart();
        J04_VideoTests.OpenVideo();
        Assert.Equal(("ENABLED", "ENABLED", "ENABLED", true, true, true), Toggles());
        Assert.Empty(EngineHost.Exceptions);
    }
}

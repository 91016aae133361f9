// J03 Saving progress and settings.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J03_SavingTests : Play
{
    /// <summary>A level scene: its SaveManager with the level it marks and the hidden save icon.</summary>
    static GameObject Level(int levelInt)
    {
        GameObject icon = null;
        EngineHost.Build(() =>
        {
            var save = new GameObject("SaveManager").AddComponent<SaveManager>();
            save.levelInt = levelInt;
            save.saveUi = icon = Scenes.Picture("SaveIcon", null, new Color(1, 1, 1, 0), false).gameObject;
            icon.AddComponent<SaveUICode>();
        });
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
            foreach (var t in new[] { typeof(TextureQualityManager), typeof(AnisotropicManager), typeof(ShadowsManager), typeof(VsyncManager), typeof(AntialiasingManager),
                typeof(AmbientOcclusionManger), typeof(MotionBloorManager), typeof(SsrManager), typeof(FullScreenManger) })
                go.AddComponent(t);
            go.AddComponent<SaveManager>().levelInt = -1;
        });
        return go;
    }

    [Fact]
    public void J03_ReachedLevelAndChangedSettingsAreLoadedOnTheNextStart()
    {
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
        settings.AddComponent<SensitivityModifier>().MouseSensitivity_Inc();
        settings.GetComponent<ShadowsManager>().shadowQualityInt = 0;
        settings.GetComponent<ShadowsManager>().SetShadowQuality();

        NewStart();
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
        PlayerPrefs.SetInt("keyShadow", 0);
        Application.platform = platform;
        Assert.False(Level(3).activeSelf);
        Managers();
        SaveManager.SaveSett_Float("keyGammaCorr", 1.2f);
        SaveManager.SaveSett_Int("keyAA", 1);
        Assert.False(PlayerPrefs.HasKey("keyReachedLevel") || PlayerPrefs.HasKey("keyGammaCorr") || PlayerPrefs.HasKey("keyAA"));
        Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);
    }

    [Fact]
    public void BoolsAreKeptAsOneOrZero()
    {
        GameManager.SaveBool("keyTips", true);
        Assert.Equal(1, PlayerPrefs.GetInt("keyTips"));
        GameManager.SaveBool("keyTips", false);
        Assert.False(GameManager.LoadBool("keyTips"));
        PlayerPrefs.SetInt("keyTips", 2);
        Assert.False(GameManager.LoadBool("keyTips"));
        Assert.False(GameManager.LoadBool("keyMissing"));
    }

    [Fact]
    public void VideoAndControllerResetsPutTheSavedSettingsBackAndRefreshTheLabels()
    {
        PlayerPrefs.SetInt("keyLang", 0);
        StartGame();
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.Return);
        for (int i = 0; i < 4; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.LeftArrow);
        Assert.Equal("MEDIUM", Get<Text>("ShadowsValue").text);
        for (int i = 0; i < 7; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Equal(("HIGH", ShadowResolution.High, 2), (Get<Text>("ShadowsValue").text, QualitySettings.shadowResolution, PlayerPrefs.GetInt("keyShadow")));
        Assert.False(PlayerPrefs.HasKey("keyAA"));

        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.RightArrow);
        Assert.Equal("1.05", Get<Text>("MouseSensitivityValue").text);
        for (int i = 0; i < 4; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Equal(("1", 1f, 1f), (Get<Text>("MouseSensitivityValue").text, GameManager.mouseSensitivity, PlayerPrefs.GetFloat("keyMouseSensitivity")));
        Assert.False(PlayerPrefs.HasKey("keyPadSensitivity"));
        Assert.Empty(EngineHost.Exceptions);
    }
}

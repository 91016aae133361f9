// Language choice and localised text.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J01_LanguageTests : Play
{
    /// <summary>
    /// On the first start the picker opens on English, and one Right step shows Spanish. Confirming
    /// stores index 1 under "keyLang" and loads the locked menu within half a second. A second
    /// start keeps that stored choice, so it skips the picker and lands straight on the locked menu
    /// in Spanish.
    /// </summary>
    [Fact]
    public void J01_FirstStartPicksSpanishAndLaterStartSkipsThePicker()
    {
        StartGame();
        Assert.Equal(Scenes.First, ActiveScene);
        Assert.Contains("ENGLISH", ShownTexts());

        Press(KeyCode.RightArrow);
        Assert.Contains("ESPA\u00D1OL", ShownTexts());
        Press(KeyCode.Return);
        Seconds(0.5f);

        Assert.Equal(1, PlayerPrefs.GetInt("keyLang"));
        Assert.Equal("01_MainMenu_LOCKED", ActiveScene);
        Assert.Equal(FPH_LanguageManager.LanguagesEnum.Spanish, FPH_LanguageManager.gameLanguage);

        NewStart();
        StartGame();
        Assert.Equal("01_MainMenu_LOCKED", ActiveScene);
        Assert.Equal(FPH_LanguageManager.LanguagesEnum.Spanish, FPH_LanguageManager.gameLanguage);
    }

    /// <summary>
    /// The picker writes "keyLang" on every arrow press, with no Return needed, and does not wrap.
    /// Left at index 0 stays at 0. Seven Right presses from 0 would reach 7 but stop at 5, the last
    /// of the six indices 0 to 5. At that end only the left arrow is shown.
    /// </summary>
    [Fact]
    public void PickerStaysWithinItsSixLanguages()
    {
        StartGame();
        Press(KeyCode.LeftArrow);
        Assert.Equal(0, PlayerPrefs.GetInt("keyLang"));
        for (int i = 0; i < 7; i++) Press(KeyCode.RightArrow);
        Assert.Equal(5, PlayerPrefs.GetInt("keyLang"));
        var picker = Object.FindObjectOfType<PC_LangSlector>();
        Assert.False(picker.rightArrow.activeSelf);
        Assert.True(picker.leftArrow.activeSelf);
    }

    /// <summary>
    /// Sets "keyLang" before the build, so the manager finds the choice when it is created. Returns
    /// that manager so a test can make it reread the value later.
    /// </summary>
    static FPH_LanguageManager Language(int lang)
    {
        PlayerPrefs.SetInt("keyLang", lang);
        FPH_LanguageManager m = null;
        EngineHost.Build(() => m = new GameObject("-GameManager").AddComponent<FPH_LanguageManager>());
        return m;
    }

    /// <summary>
    /// Index 2 gives the Italian string ("Ciao") and index 1 the Spanish one ("Hola"). Changing
    /// "keyLang" alone is not enough: the manager's SetLanguage must run, and then a frame must
    /// pass before the Text shows the new string.
    /// </summary>
    [Fact]
    public void LocalisedTextFollowsTheChosenLanguage()
    {
        var manager = Language(2);
        SetTextLanguage text = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("Tip");
            go.AddComponent<Text>();
            text = go.AddComponent<SetTextLanguage>();
            text.textEng = "Hello"; text.textIta = "Ciao"; text.textSpa = "Hola";
            text.textGer = "Hallo"; text.textFr = "Salut"; text.textRu = "Privet";
        });
        Frames(1);
        Assert.Equal("Ciao", text.GetComponent<Text>().text);

        PlayerPrefs.SetInt("keyLang", 1);
        manager.SetLanguage();
        Frames(1);
        Assert.Equal("Hola", text.GetComponent<Text>().text);
    }

    /// <summary>
    /// Index 3 is German. With doOnStart set, the toggle turns the German object on after one frame
    /// and leaves the English one off. DoHide then fades out the German words: their single fade
    /// lasts 0.5 s, so after 0.6 s the German parent is inactive and the English parent is still
    /// active.
    /// </summary>
    [Fact]
    public void LanguageObjectsAndWordsFollowTheChosenLanguage()
    {
        Language(3);
        ToggleIfLanguage toggle = null;
        Dreamzone_HideIfLanguage hide = null;
        Dreamzone_ShowWords german = null, english = null;
        EngineHost.Build(() =>
        {
            toggle = new GameObject("Toggle").AddComponent<ToggleIfLanguage>();
            toggle.doOnStart = true;
            toggle.germanObj = new GameObject("German");
            toggle.englishObj = new GameObject("English");
            toggle.germanObj.SetActive(false);
            toggle.englishObj.SetActive(false);

            hide = new GameObject("Hide").AddComponent<Dreamzone_HideIfLanguage>();
            hide.germanObj = german = Words("GermanWords");
            hide.englishObj = english = Words("EnglishWords");
        });
        Frames(1);
        Assert.True(toggle.germanObj.activeSelf);
        Assert.False(toggle.englishObj.activeSelf);

        hide.DoHide();
        Seconds(0.6f);
        Assert.False(german.parentObj.activeSelf);
        Assert.True(english.parentObj.activeSelf);
    }

    /// <summary>
    /// Builds one word group: a single Text child under the group, which fades to 1 over 0.5 s. The
    /// group's parentObj is its own object, so hiding the group switches off that object.
    /// </summary>
    static Dreamzone_ShowWords Words(string name)
    {
        var parent = new GameObject(name);
        var words = parent.AddComponent<Dreamzone_ShowWords>();
        words.parentObj = parent;
        words.wordsObj = new[] { new GameObject("Word").AddComponent<Text>() };
        words.wordsObj[0].transform.SetParent(parent.transform);
        words.fadeTo = new[] { 1f };
        words.fadeTime = new[] { 0.5f };
        return words;
    }
}

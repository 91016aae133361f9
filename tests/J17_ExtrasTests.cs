// Extras gallery and DreaMini collectibles.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J17_ExtrasTests : Play
{
    /// <summary>A later start of the game (language chosen), then Extra on the main menu.</summary>
    static GameObject OpenExtras()
    {
        // Language 0 is saved before the start so that the language screen is not shown.
        PlayerPrefs.SetInt("keyLang", 0);
        StartGame();
        Assert.Equal("01_MainMenu_LOCKED", ActiveScene);
        // Two downs and Return pick the third main menu entry.
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Frames(1);
        return Find("ExtraScreen");
    }

    /// <summary>
    /// A grid cell is found by the name "DreaMini" plus its index.
    /// </summary>
    static Extra_SelectDreaMini Cell(int n) => Get<Extra_SelectDreaMini>("DreaMini" + n);
    /// <summary>
    /// In these tests a grey amount of 0 marks the highlighted cell, and 1 marks every other cell.
    /// </summary>
    static float Grey(int n) => Cell(n)._mat.GetFloat("_GrayscaleAmount");

    [Fact]
    public void J17_ACollectedDreaMiniIsUnlockedInTheExtrasAndOnlyItOpens()
    {
        // Starting the pickup stores 1 under its key. NewStart then begins a fresh game that keeps
        // the saved value.
        EngineHost.Build(() => new GameObject("DreaMiniPickup").AddComponent<DreaMini_SaveUnlock>().varName = "keyDreaMini1");
        Assert.Equal(1, PlayerPrefs.GetInt("keyDreaMini1"));
        NewStart();

        var extra = OpenExtras();
        Assert.NotNull(extra);
        Assert.Null(Find("MainMenu"));
        Assert.True(Find("BackIconXbox") != null && Find("BackIconPC") == null);
        // Cell 0 is locked and shows the locked sprite. Cell 1 matches keyDreaMini1 and shows its
        // own sprite.
        Assert.Same(Cell(0).lockedSprite, Cell(0)._image.sprite);
        Assert.Equal("DreaMini1", Cell(1)._image.sprite.name);
        Assert.True(Cell(1).unlocked);
        Assert.Equal(0f, Grey(0));
        Assert.Equal(1f, Grey(1));

        // Return on a locked cell opens no item.
        Press(KeyCode.Return);
        Assert.Null(Find("DreaMiniItem0"));

        Press(KeyCode.RightArrow);
        Assert.Equal(1f, Grey(0));
        Assert.Equal(0f, Grey(1));
        // Opening cell 1 shows "DREAMINI 2", so the shown number is the index plus one.
        Press(KeyCode.Return);
        Assert.Contains("DREAMINI 2", ShownTexts());

        // Escape closes the extras and brings the main menu back.
        Press(KeyCode.Escape);
        Assert.False(extra.activeSelf);
        Assert.NotNull(Find("MainMenu"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SelectorStopsAtTheGridEdgesAndKeepsTheColumnInsideAShorterRow()
    {
        var sound = OpenExtras().GetComponent<AudioSource>();
        // At the top-left corner, up and left leave the highlight on cell 0.
        Press(KeyCode.UpArrow);
        Press(KeyCode.LeftArrow);
        Assert.Equal(0f, Grey(0));
        // Five rights stop at cell 3, the edge of the first row.
        for (int i = 0; i < 5; i++) Press(KeyCode.RightArrow);
        Assert.Equal(0f, Grey(3));
        // Three downs from column 3 end on cell 10. A row without that column clamps to its last
        // cell, and the bottom edge holds the highlight there.
        for (int i = 0; i < 3; i++) Press(KeyCode.DownArrow);

        Assert.Equal(0f, Grey(10));
        // Exactly one cell's SettingButtonEnabler is enabled, namely the highlighted one.
        var selected = Object.FindObjectsOfType<SettingButtonEnabler>().Where(e => e.enabled && e.GetComponent<Extra_SelectDreaMini>() != null);
        Assert.Equal(new[] { "DreaMini10" }, selected.Select(e => e.name));
        // The ten presses on the grid give ten one-shots, so a press that is blocked at an edge
        // still plays its sound.
        Assert.Equal(10, sound.oneShots.Count);
    }

    [Fact]
    public void CollectingADreaMiniPlaysItsSceneAndTheCounterNeverGoesBelowZero()
    {
        DreaMiniInteract dreaMini = null;
        Text left = null, none = null;
        EngineHost.Build(() =>
        {
            Scenes.GameManagerObject(true);
            dreaMini = new GameObject("DreaMini").AddComponent<DreaMiniInteract>();
            dreaMini.fadeText = new Texture2D(4, 4);
            dreaMini.fadeSource = Scenes.Obj("FadeSource", null, false);
            dreaMini.musicObj = Scenes.Obj("DreaMiniMusic", null, false);
            dreaMini.sequence = Scenes.Obj("DreaMiniSequence", null, false);
            // Counters start at "3" and "0". After start they read "2" and "0", so each counter
            // drops by one and stops at zero.
            left = Scenes.Label("DreaMinisLeft", null, "3");
            left.gameObject.AddComponent<SetDreaMiniNumber>().counterText = left;
            none = Scenes.Label("NoneLeft", null, "0");
            none.gameObject.AddComponent<SetDreaMiniNumber>().counterText = none;
        });
        Frames(2);
        Assert.Equal("2", left.text);
        Assert.Equal("0", none.text);
        Assert.True(GameManager.canBeControlled);

        // Interact takes control away and turns the fade source on.
        dreaMini.Interact();
        Assert.False(GameManager.canBeControlled);
        Assert.True(dreaMini.fadeSource.activeSelf);
        // The fade reaches full alpha within 0.55 s.
        Seconds(0.55f);
        Assert.Equal(1f, dreaMini.alpha, 3);
        // The music object is still off at 1.75 s and is on by 2.15 s, together with the sequence.
        Seconds(1.2f);
        Assert.False(dreaMini.musicObj.activeSelf);
        Seconds(0.4f);
        Assert.True(dreaMini.musicObj.activeSelf);
        Assert.True(dreaMini.sequence.activeSelf);
    }

    [Fact]
    public void ExtrasOnAComputerWithNoPadShowTheKeyboardBackIcon()
    {
        PlayerPrefs.SetInt("keyLang", 0);
        StartGame(pad: false);
        // The mouse clicks EXTRA.
        Object.FindObjectOfType<MainMenu_Extra>().DoButton();
        Frames(1);
        Assert.True(Find("BackIconPC") != null && Find("BackIconXbox") == null);
    }
}

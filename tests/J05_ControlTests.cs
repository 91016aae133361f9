// Control settings.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static J04_VideoTests;

/// <summary>
/// Checks the controller settings: mouse and pad sensitivity and axis inversion, both through the
/// menu and through SensitivityModifier and AxisInvertManager directly. It also checks the
/// controller selection screens built with J04's SelectionScreen. Values are read from
/// GameManager's static fields, from the row labels and from PlayerPrefs. The class's own Move
/// takes precedence over the statically imported one.
/// </summary>
public class J05_ControlTests : Play
{
    static void Move(KeyCode key, int times) { for (int i = 0; i < times; i++) Press(key); }

    [Fact]
    public void J05_MouseSensitivityRisesAndYInvertsFromTheControllerScreen()
    {
        // With a language stored, Settings is one row down from the first menu entry, and
        // Controller is one row down inside Settings.
        PlayerPrefs.SetInt("keyLang", 0);
        StartGame();
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Contains("MOUSE SENSITIVITY", ShownTexts());

        // Two Right presses raise mouse sensitivity from 1 to 1.1. Three rows down is Invert Y,
        // which Return switches on, making verAxisMult -1.
        Move(KeyCode.RightArrow, 2);
        Move(KeyCode.DownArrow, 3);
        Press(KeyCode.Return);

        Assert.Equal((1.1f, 1f, 1f, -1f), (GameManager.mouseSensitivity, GameManager.gamePadSensitivity, GameManager.horAxisMult, GameManager.verAxisMult));
        Assert.Equal(("1.1", "1", "DISABLED", "ENABLED"),
            (Get<Text>("MouseSensitivityValue").text, Get<Text>("PadSensitivityValue").text, Get<Text>("InvertXValue").text, Get<Text>("InvertYValue").text));
        Assert.Equal((1.1f, -1f), (PlayerPrefs.GetFloat("keyMouseSensitivity"), PlayerPrefs.GetFloat("keyVerAxisInv")));
        // Only the changed axis is stored; the horizontal key is never written.
        Assert.False(PlayerPrefs.HasKey("keyHorAxisInv"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SensitivityStaysWithinHalfAndDoubleAndInversionFlipsBack()
    {
        SensitivityModifier sens = null;
        EngineHost.Build(() => sens = new GameObject("Settings").AddComponent<SensitivityModifier>());
        // Forty steps each is more than enough. In steps of 0.05 from 1, mouse sensitivity reaches
        // the 2 ceiling after twenty and pad sensitivity the 0.5 floor after ten, and both are
        // stored at those limits.
        for (int i = 0; i < 40; i++) { sens.MouseSensitivity_Inc(); sens.GamepadSensitivity_Dec(); }
        Assert.Equal((2f, 0.5f), (GameManager.mouseSensitivity, GameManager.gamePadSensitivity));
        Assert.Equal((2f, 0.5f), (PlayerPrefs.GetFloat("keyMouseSensitivity"), PlayerPrefs.GetFloat("keyPadSensitivity")));
        // One step back from each limit gives 1.95 and 0.55.
        sens.MouseSensitivity_Dec(); sens.GamePadSensitivity_Inc();
        Assert.Equal((1.95f, 0.55f), (GameManager.mouseSensitivity, GameManager.gamePadSensitivity));

        var axes = sens.gameObject.AddComponent<AxisInvertManager>();
        // Toggling twice returns the multiplier to 1, and that value is stored.
        axes.ToggleInverHorAxis();
        axes.ToggleInverHorAxis();
        Assert.Equal((1f, 1f), (GameManager.horAxisMult, PlayerPrefs.GetFloat("keyHorAxisInv")));
    }

    [Theory]
    [InlineData(typeof(ControllerScreen_ManageSelection), 4)]
    [InlineData(typeof(ControllerScreen_ManageSelectionXboxPs4), 3)]
    public void ControllerScreenCursorWrapsAndReachesResetAndBack(System.Type type, int entries)
    {
        MonoBehaviour sel = null;
        GameObject main = null, screen = null;
        EngineHost.Build(() =>
        {
            main = new GameObject("PauseMain");
            screen = new GameObject("ControllerSettings");
            sel = J04_VideoTests.SelectionScreen(type, main, screen);
        });
        main.SetActive(false);
        Color Outline(string button) => Field<Outline>(sel, button + "_Outline").effectColor;
        // Read through reflection because the type of the first row's script differs between the
        // two screens.
        bool Selected() => Field<bool>(Field<object>(sel, "button01_Script"), "selected");
        Frames(1);
        Assert.Equal(Color.red, Outline("button01"));
        Assert.True(Selected());

        // Up wraps from the first row to Back, then to Reset, which deselects the first row's
        // script.
        Press(KeyCode.UpArrow);
        Assert.Equal(Color.red, Outline("buttonBack"));
        Press(KeyCode.UpArrow);
        Assert.Equal((Color.red, Color.black), (Outline("buttonReset"), Outline("buttonBack")));
        Assert.False(Selected());
        // Pad sensitivity starts at 2 both in memory and in storage, so the reset must visibly
        // restore 1 in both while this screen stays open.
        PlayerPrefs.SetFloat("keyPadSensitivity", 2f);
        GameManager.gamePadSensitivity = 2f;
        Press(KeyCode.Return);
        Assert.True(screen.activeSelf);
        Assert.Equal((1f, 1f), (GameManager.gamePadSensitivity, PlayerPrefs.GetFloat("keyPadSensitivity")));

        // Two Down presses go from Reset through Back to the first row.
        Move(KeyCode.DownArrow, 2);
        Assert.Equal(Color.red, Outline("button01"));
        Move(KeyCode.DownArrow, entries - 1);
        Press(KeyCode.Return);
        Assert.True(main.activeSelf);
        Assert.False(screen.activeSelf);
    }
}

// Pause menu, reached from a new game.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static J04_VideoTests;

/// <summary>
/// Checks the in-level pause menu: opening and closing it with Escape, the restart confirmation,
/// the settings and controls panels it leads to, and re-locking the cursor when focus returns.
/// Level loads the first level scene directly with a joystick name registered and waits two frames;
/// the first test reaches the same scene through New Game instead. Paused and control state, and
/// the one-shot clips played by the pause screen's AudioSource, are read from GameManager.
/// </summary>
public class J06_PauseTests : Play
{
    /// <summary>The first level, loaded as New Game loads it, with a pad connected.</summary>
    static GameManager Level()
    {
        Scenes.Register();
        Input.SetJoystickNames("Controller");
        SceneManager.LoadScene("00_W00_LOCKED");
        Frames(2);
        return Object.FindObjectOfType<GameManager>();
    }

    [Fact]
    public void J06_NewGamePausesWithEscapeAndRestartYesLoadsTheLevelAgain()
    {
        StartGame();
        Press(KeyCode.Return);
        Seconds(2f);
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal("00_W00_LOCKED", ActiveScene);
        // Once in the level, the cursor must be locked and hidden.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        var gm = Object.FindObjectOfType<GameManager>();

        // Escape shows the pause screen, takes control away from the player and plays the
        // show-menu clip, and the four entries are the only texts shown.
        Press(KeyCode.Escape);
        Assert.True(gm.pauseScreen.activeInHierarchy);
        Assert.False(GameManager.canBeControlled);
        Assert.Contains(gm.pauseScreen_ShowMenu, gm.pauseScreen_AudioSource.oneShots);
        Assert.Equal(new[] { "RESUME", "RESTART", "SETTINGS", "CONTROLS" }, ShownTexts());

        // Restart is the second entry. Return on the confirmation takes its first choice and
        // reloads the scene.
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Contains("RESTART?", ShownTexts());
        Press(KeyCode.Return);
        Frames(1);

        Assert.Equal("00_W00_LOCKED", ActiveScene);
        // Unity's equality treats the destroyed GameManager as null, showing that the scene was
        // really reloaded.
        Assert.True(gm == null);
        Assert.False(Object.FindObjectOfType<GameManager>().pauseScreen.activeSelf);
        Assert.False(GameManager.paused);
        Assert.True(GameManager.canBeControlled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PauseKeyIsRefusedWhileTheExplorersSubmenuIsOpen()
    {
        var gm = Level();
        Press(KeyCode.Escape);
        // No pause entry opens the explorer's submenus in this level; its CONTROLLER and BACK rows call these.
        var explorer = Object.FindObjectOfType<SettingsMenuExplorer>();
        // While the submenu is Controller, Escape must leave the game paused and play no hide
        // clip.
        explorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Controller);
        Press(KeyCode.Escape);
        Assert.True(GameManager.paused);
        Assert.DoesNotContain(gm.pauseScreen_HideMenu, gm.pauseScreen_AudioSource.oneShots);

        // Back on the Main submenu, Escape resumes and plays the hide clip.
        explorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Main);
        Press(KeyCode.Escape);
        Assert.False(GameManager.paused);
        Assert.True(GameManager.canBeControlled);
        Assert.False(gm.pauseScreen.activeSelf);
        Assert.Contains(gm.pauseScreen_HideMenu, gm.pauseScreen_AudioSource.oneShots);
    }

    [Fact]
    public void SettingsAndControlsPanelsStepTheHighlightedRowAndControlsResetTo1()
    {
        Level();
        Press(KeyCode.Escape);
        // Settings is two entries down. Gamma is one row into the panel, and Right raises it from
        // 1 to 1.05. Four Up presses wrap around to Vsync, which Left turns off.
        Move(KeyCode.DownArrow, 2);
        Press(KeyCode.Return);
        Press(KeyCode.DownArrow);
        Press(KeyCode.RightArrow);
        Move(KeyCode.UpArrow, 4);
        Press(KeyCode.LeftArrow);
        Assert.Equal(("1.05", 1.05f, 1.05f), (Value("Gamma"), GammaCorrection.global_brightnessAmount, PlayerPrefs.GetFloat("keyGammaCorr")));
        Assert.Equal(("DISABLED", 0, 0), (Value("Vsync"), QualitySettings.vSyncCount, PlayerPrefs.GetInt("keyVsync")));
        // The next presses leave Settings and open Controls, where Right raises mouse sensitivity
        // to 1.05 while pad sensitivity stays at 1.
        Move(KeyCode.DownArrow, 2);
        Press(KeyCode.Return);

        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.RightArrow);
        Assert.Equal(("1.05", "1"), (Value("MouseSensitivity"), Value("PadSensitivity")));
        // Two rows down is the reset, which restores and stores 1. The following Down and Return
        // go back to the pause list.
        Move(KeyCode.DownArrow, 2);
        Press(KeyCode.Return);
        Assert.Equal(("1", 1f, 1f), (Value("MouseSensitivity"), GameManager.mouseSensitivity, PlayerPrefs.GetFloat("keyMouseSensitivity")));
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.Equal(new[] { "RESUME", "RESTART", "SETTINGS", "CONTROLS" }, ShownTexts());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RestartNoClosesTheConfirmationWhichHeldTheMenuAndResume()
    {
        var gm = Level();
        Press(KeyCode.Escape);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);

        // While the confirmation shows, the pad's resume button and the menu's keys are refused.
        Press(KeyCode.JoystickButton1);
        Press(KeyCode.UpArrow);
        Assert.True(GameManager.paused);

        // Right moves the confirmation to its second choice. Return closes it without reloading,
        // so the same GameManager survives.
        Press(KeyCode.RightArrow);
        Press(KeyCode.Return);
        Assert.DoesNotContain("RESTART?", ShownTexts());
        Assert.True(gm != null);

        // Up reaches Resume, which unpauses and hides the pause screen.
        Press(KeyCode.UpArrow);
        Press(KeyCode.Return);
        Assert.False(GameManager.paused);
        Assert.False(gm.pauseScreen.activeSelf);
    }

    [Fact]
    public void RegainedFocusLocksTheCursorAgainAndLetsTheMouseLook()
    {
        Level();
        // The cursor is unlocked first, so the locked, hidden state asserted afterwards can only
        // come from the focus event.
        vp_Utility.LockCursor = false;
        EngineHost.Focus(true);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.False(Object.FindObjectOfType<vp_FPInput>().MouseCursorBlocksMouseLook);
    }
}

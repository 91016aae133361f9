// Debug and test tools.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its objects inside EngineHost.Build, then drives them only through key presses
/// and elapsed time, and checks the outcome through scenes, PlayerPrefs, files and component state.
/// </summary>
public class J20_DebugToolsTests : Play
{
    /// <summary>
    /// The index in this array is the entry's index in the menu, so index 1 is the only level that
    /// the first test registers and loads.
    /// </summary>
    static readonly string[] Levels = { "00_W00", "00_W01_P01", "01_W02_P01" };

    /// <summary>The debug level picker: one outlined entry per level, the loading UI.</summary>
    static DebugMainMenu DebugMenu()
    {
        var menu = new GameObject("DebugMenu").AddComponent<DebugMainMenu>();
        menu.levels = Levels;
        // One text label per level, each with an Outline whose effectColor the tests read to see
        // which entry is selected.
        menu.selections = Levels.Select(l => Scenes.Label("Level_" + l, null, l).gameObject.AddComponent<Outline>()).ToArray();
        menu.loadingSprite = Scenes.Picture("LoadingSprite", null, Color.white, false);
        menu.loadingText = Scenes.Label("LoadingText", null, "");
        return menu;
    }

    [Fact]
    public void J20_DebugMenuLoadsThePickedLevelAndTabTogglesTheFrameCounter()
    {
        // Loading this scene creates a "WORLD 1" label, which ShownTexts later finds to prove the
        // scene really loaded.
        SceneManager.RegisterScene("00_W01_P01", () => Scenes.Label("LevelTitle", null, "WORLD 1"));
        DebugMainMenu menu = null;
        HUDFPS hud = null;
        EngineHost.Build(() =>
        {
            menu = DebugMenu();
            // The HUDFPS is read from the object that HUDFPS_Enabler was added to, and after the
            // first frame it is expected to be disabled.
            hud = new GameObject("FPS").AddComponent<HUDFPS_Enabler>().GetComponent<HUDFPS>();
        });
        Frames(1);
        Assert.False(hud.enabled);
        Press(KeyCode.Tab);
        Assert.True(hud.enabled);
        Seconds(1f);
        // Frames step at 1/60 s, so one second of run time is expected to read exactly 60 frames
        // per second, with two decimals.
        Assert.Equal("60.00 FPS", hud.text);
        Press(KeyCode.Tab);
        Assert.False(hud.enabled);

        // Pressing 2 and then 1 only moves the highlight: entry 1 turns red, entry 2 back to
        // black, and no scene loads, so the active name stays empty.
        Press(KeyCode.Alpha2);
        Press(KeyCode.Alpha1);
        Frames(1);
        Assert.Equal(Color.red, menu.selections[1].effectColor);
        Assert.Equal(Color.black, menu.selections[2].effectColor);
        Assert.Equal("", ActiveScene);

        // Pressing 1 again on the entry that is already selected loads it, and 0.2 s is enough
        // time for the load.
        Press(KeyCode.Alpha1);
        Seconds(0.2f);
        Assert.Equal("00_W01_P01", ActiveScene);
        Assert.Contains("WORLD 1", ShownTexts());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ScreenShotWritesAPngOfTheScreenTimesItsSuperSize()
    {
        string home = Environment.GetEnvironmentVariable("HOME");
        // HOME points to a fresh temp folder with a Documents subfolder, so the screenshot lands
        // where the test can find it; the finally block restores HOME and deletes the folder.
        string dir = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
        string documents = Directory.CreateDirectory(Path.Combine(dir, "Documents")).FullName;
        Environment.SetEnvironmentVariable("HOME", dir);
        try
        {
            Screen.SetResolution(320, 180, false);
            EngineHost.Build(() =>
            {
                var shot = new GameObject("ScreenShot").AddComponent<ScreenShot>();
                // With superSize on, a 320x180 screen is expected to give a 640x360 image.
                shot.superSize = true;
            });
            Press(KeyCode.O);
            var file = Assert.Single(Directory.GetFiles(documents, "screen_*.png"));
            var png = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
            // Bytes 16–19 and 20–23 of a PNG hold the IHDR width and height as big-endian
            // integers.
            Assert.Equal(640, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
            Assert.Equal(360, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
            Assert.StartsWith("Took Screen at ", Debug.messages.Last());
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void TheWipeEntryAndTheResetKeyDeleteEverySavedKey()
    {
        PlayerPrefs.SetInt("keyLang", 2);
        EngineHost.Build(() => DebugMenu());
        // The first U press leaves the keys in place; only the second one deletes them, and the
        // menu still loads no scene.
        Press(KeyCode.U);
        Assert.True(PlayerPrefs.HasKey("keyLang"));
        Press(KeyCode.U);
        Assert.False(PlayerPrefs.HasKey("keyLang"));
        Assert.Equal("", ActiveScene);

        PlayerPrefs.SetInt("keyLevel", 3);
        EngineHost.Build(() => new GameObject("Reset").AddComponent<DebugResetPlayerPrefs>());
        Press(KeyCode.Escape);
        Assert.False(PlayerPrefs.HasKey("keyLevel"));
    }

    [Fact]
    public void PlayerDebugToolsMoveThePlayerAndShakeTheCamera()
    {
        GameObject player = null, start = null;
        vp_FPPlayerEventHandler events = null;
        EngineHost.Build(() =>
        {
            player = new GameObject("Player");
            player.AddComponent<vp_FPController>();
            events = player.AddComponent<vp_FPPlayerEventHandler>();
            start = new GameObject("StartPos");
            start.transform.position = new Vector3(5f, 1f, -3f);
            start.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            start.AddComponent<DebugMoveToStartPos>();
            new GameObject("EarthQuake").AddComponent<EarthQuakeTest>();
        });
        // MoveToPosition puts the player at StartPos, both its position and its 90° yaw, which is
        // compared to 3 decimal places.
        start.GetComponent<DebugMoveToStartPos>().MoveToPosition();
        Assert.Equal(new Vector3(5f, 1f, -3f), player.transform.position);
        Assert.Equal(90f, player.transform.eulerAngles.y, 3);

        Press(KeyCode.L);
        Assert.True(events.CameraEarthQuake.Active);
        Press(KeyCode.J);
        // J and K each fire their camera event once, one for the bomb shake and one for the ground
        // stomp.
        Press(KeyCode.K);
        Assert.Equal(1, events.CameraBombShake.Count);
        Assert.Equal(1, events.CameraGroundStomp.Count);
        // After two seconds, the earthquake started by L is expected to have ended by itself.
        Seconds(2f);
        Assert.False(events.CameraEarthQuake.Active);
    }
}

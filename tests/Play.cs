// Test helpers: a fresh player (world, time, input, PlayerPrefs file) per test, and the player's
// hands: frames, key presses, finding objects.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", PrefsFile);
        EngineHost.Reset();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        if (File.Exists(PrefsFile)) File.Delete(PrefsFile);
    }

    protected static void Frames(int n = 1) { for (int i = 0; i < n; i++) EngineHost.Step(1f / 60f); }
    protected static void Seconds(float s) => EngineHost.Run(s);

    /// <summary>Presses a key for a few frames, releases it, lets one frame pass.</summary>
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(2);
        Input.SetKey(key, false);
        Frames(1);
    }

    /// <summary>A new start of the game: the scenes registered and the first one loaded.</summary>
    protected static void StartGame(bool pad = true)
    {
        Scenes.Register();
        if (pad) Input.SetJoystickNames("Controller");
        SceneManager.LoadScene(Scenes.First);
        Seconds(1f);
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static string[] ShownTexts() =>
        UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0.05f && t.text.Length > 0).Select(t => t.text).ToArray();
}

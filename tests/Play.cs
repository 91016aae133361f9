// Test helpers: a fresh player (world, time, input, PlayerPrefs file) per test, and the player's
// hands: frames, key presses, finding objects.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    /// <summary>The game's static fields as a new start of the program has them.</summary>
    static readonly (FieldInfo field, object value)[] s_Statics = typeof(GameManager).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    /// <summary>Collections are copied, so what a test adds to a static list is gone in the next.</summary>
    static object Copy(object v) => v is Array a ? a.Clone()
        : v is System.Collections.IList l && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), l) : v;

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", PrefsFile);
        NewStart();
    }

    /// <summary>The program ends and starts again: a new world, the saved PlayerPrefs file kept.</summary>
    protected static void NewStart()
    {
        EngineHost.Reset();
        foreach (var (field, value) in s_Statics) field.SetValue(null, Copy(value));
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

    /// <summary>
    /// The full game as a player gets it: the locked menu's unlock entry bought (the store approves
    /// only because this test tells it to), then a new start, which loads the full menu.
    /// </summary>
    protected static void StartFullGame()
    {
        StartGame();
        if (ActiveScene == Scenes.First) { Press(KeyCode.Return); Seconds(1.5f); }
        if (ActiveScene == "01_MainMenu") return;
        UnityEngine.Purchasing.StoreStandIn.ApproveNextPurchase();
        UnityEngine.Object.FindObjectOfType<UnlockGameButton>().DoButton();
        NewStart();
        StartGame();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static string[] ShownTexts() =>
        UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0.05f && t.text.Length > 0).Select(t => t.text).ToArray();
}

// The start: does Unity's part and no more. It registers the scenes, loads the first one, reports
// a pad connected (the menus' pad navigation needs one), then reads one key name a line from
// standard input (UpArrow, DownArrow, LeftArrow, RightArrow, Return, Escape), presses and releases
// it over a few frames, and prints the active scene and the texts now showing. It ends when the
// game quits or input ends. PlayerPrefs are kept in the file named by UNITY_PLAYERPREFS.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 60f;

    public static int Main()
    {
        Scenes.Register();
        Input.SetJoystickNames("Controller");
        SceneManager.LoadScene(Scenes.First);
        EngineHost.Run(1.5f);
        Print();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Enum.TryParse(line.Trim(), out KeyCode key) || key == KeyCode.None)
            {
                Console.WriteLine("unknown key: " + line.Trim());
                continue;
            }
            Input.SetKey(key, true);
            EngineHost.Run(3 * Frame);
            Input.SetKey(key, false);
            EngineHost.Run(1.5f);
            Print();
        }
        if (Application.quitRequested) Console.WriteLine("quit");
        return 0;
    }

    /// <summary>The scene, then each showing text; the highlighted entry (red outline) is marked with '>'.</summary>
    static void Print()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.color.a > 0.05f && t.text.Length > 0))
        {
            var o = t.GetComponent<Outline>();
            bool marked = o != null && o.effectColor == Color.red;
            Console.WriteLine((marked ? "> " : "  ") + t.text);
        }
    }
}

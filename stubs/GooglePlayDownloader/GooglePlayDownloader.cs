// Stand-in for the Google Play OBB Downloader plug-in (GooglePlayDownloader): the device's
// expansion-file folder and the store's download request. The folder is OBB_PATH, or "obb" under
// Application.persistentDataPath; it exists only on Android (Application.platform). A main file
// is found only when a "main.*.obb" file is there. FetchOBB records the request.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class GooglePlayDownloader
{
    /// <summary>How many downloads were asked of the store (for the host).</summary>
    public static int FetchRequests { get; private set; }

    static GooglePlayDownloader() { Engine.OnReset += () => FetchRequests = 0; }

    static bool RunningOnAndroid() => Application.platform == RuntimePlatform.Android;

    /// <summary>The folder that holds the expansion files, or null when there is no external
    /// storage (off Android).</summary>
    public static string GetExpansionFilePath()
    {
        if (!RunningOnAndroid()) return null;
        string p = Environment.GetEnvironmentVariable("OBB_PATH");
        return string.IsNullOrEmpty(p) ? Path.Combine(Application.persistentDataPath, "obb") : p;
    }

    /// <summary>The main expansion file in the folder, or null when there is none.</summary>
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (string.IsNullOrEmpty(expansionFilePath) || !Directory.Exists(expansionFilePath)) return null;
        return Directory.GetFiles(expansionFilePath, "main.*.obb").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
    }

    /// <summary>Asks the store to download the expansion files.</summary>
    public static void FetchOBB() { FetchRequests++; }
}

// Stand-in for HUDFPS, the community frames-per-second counter script: while enabled it counts
// frames over updateInterval seconds of real time and shows the rate as a label.
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    /// <summary>Seconds of real time over which frames are counted.</summary>
    public float updateInterval = 0.5f;

    /// <summary>The last measured rate and the label shown (for the host).</summary>
    [field: System.NonSerialized] public float fps { get; private set; }
    [field: System.NonSerialized] public string text { get; private set; } = "";

    [System.NonSerialized] float m_Elapsed;
    [System.NonSerialized] int m_Frames;

    void OnEnable() { m_Elapsed = 0f; m_Frames = 0; }

    void Update()
    {
        m_Elapsed += Time.unscaledDeltaTime;
        m_Frames++;
        if (m_Elapsed < updateInterval || m_Elapsed <= 0f) return;
        fps = m_Frames / m_Elapsed;
        text = fps.ToString("F2") + " FPS";
        m_Elapsed = 0f;
        m_Frames = 0;
    }

    void OnGUI() { GUI.Label(new Rect(5f, 5f, 120f, 25f), text); }
}

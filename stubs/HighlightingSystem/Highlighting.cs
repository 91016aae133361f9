// Stand-in for the Highlighting System asset (namespace HighlightingSystem): the per-object
// Highlighter and the camera's HighlightingRenderer keep the state src/ sets. Nothing is drawn.
using UnityEngine;

namespace HighlightingSystem
{
    /// <summary>Outlines its object. A constant highlight fades in and out over its transition time.</summary>
    public class Highlighter : MonoBehaviour
    {
        /// <summary>Whether the outline shows through other geometry.</summary>
        public bool seeThrough = true;

        [System.NonSerialized] float m_FadeTime;
        /// <summary>Whether a constant highlight is on, and its colour (for the host).</summary>
        [field: System.NonSerialized] public bool constant { get; private set; }
        [field: System.NonSerialized] public Color constantColor { get; private set; }
        /// <summary>The constant highlight's strength: 0 off, 1 fully shown (for the host).</summary>
        [field: System.NonSerialized] public float intensity { get; private set; }

        public void SeeThroughOff() { seeThrough = false; }

        /// <summary>Turns the constant highlight on in the colour, fading in over time seconds.</summary>
        public void ConstantOn(Color color, float time)
        {
            constantColor = color;
            constant = true;
            m_FadeTime = time;
            if (time <= 0f) intensity = 1f;
        }

        public void ConstantOffImmediate() { constant = false; intensity = 0f; }

        /// <summary>Removes this highlighter from its object.</summary>
        public void Die() { Destroy(this); }

        void Update()
        {
            float target = constant ? 1f : 0f;
            intensity = m_FadeTime > 0f ? Mathf.MoveTowards(intensity, target, Time.deltaTime / m_FadeTime) : target;
        }
    }

    /// <summary>The camera component that draws the outlines with its current preset.</summary>
    public class HighlightingRenderer : MonoBehaviour
    {
        /// <summary>The name of the last preset loaded (for the host).</summary>
        [field: System.NonSerialized] public string preset { get; private set; } = "Default";

        public bool LoadPreset(string name)
        {
            preset = name;
            return true;
        }
    }
}

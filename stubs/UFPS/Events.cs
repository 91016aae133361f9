// Stand-in for UFPS's player event system (vp_Activity, vp_Message): the event objects that
// vp_FPPlayerEventHandler holds and src/ calls. They keep their state; nothing else listens.
using System;
using UnityEngine;

/// <summary>An activity that can be started with an argument and stopped; it may stop itself
/// after a duration taken from its argument.</summary>
public class vp_Activity<V>
{
    readonly Func<V, float> m_Duration;
    bool m_Active;
    float m_StopAt = -1f;

    public vp_Activity(Func<V, float> duration = null) { m_Duration = duration; }

    /// <summary>True from a successful TryStart until Stop or the end of its duration.</summary>
    public bool Active
    {
        get
        {
            if (m_Active && m_StopAt >= 0f && Time.time >= m_StopAt) m_Active = false;
            return m_Active;
        }
    }
    /// <summary>The argument of the last successful TryStart.</summary>
    public V Argument { get; private set; }

    /// <summary>Starts the activity unless it is already running.</summary>
    public bool TryStart(V argument)
    {
        if (Active) return false;
        Argument = argument;
        float d = m_Duration != null ? m_Duration(argument) : 0f;
        m_StopAt = d > 0f ? Time.time + d : -1f;
        m_Active = true;
        return true;
    }

    public void Stop() { m_Active = false; m_StopAt = -1f; }
}

/// <summary>A one-off message with a value; it counts its sends and keeps the last value.</summary>
public class vp_Message<V>
{
    /// <summary>How many times Send was called.</summary>
    public int Count { get; private set; }
    /// <summary>The value of the last Send.</summary>
    public V Value { get; private set; }

    public void Send(V value) { Value = value; Count++; }
}

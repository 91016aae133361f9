// Stand-in for uSequencer (WellFired): the base of timeline events and the attributes that name
// them. A USSequencer above the event calls FireEvent, ProcessEvent, EndEvent and StopEvent.
using System;
using UnityEngine;

namespace WellFired
{
    /// <summary>An event on a sequence's timeline: fires at FireTime and runs for Duration seconds.</summary>
    public abstract class USEventBase : MonoBehaviour
    {
        [SerializeField] float m_FireTime;
        [SerializeField] float m_Duration;
        [NonSerialized] internal bool m_Fired, m_Ended;

        /// <summary>Seconds into the sequence at which the event fires.</summary>
        public float FireTime { get => m_FireTime; set => m_FireTime = Mathf.Max(0f, value); }
        /// <summary>Length of the event in seconds; 0 or less makes it an instant event.</summary>
        public float Duration { get => m_Duration; set => m_Duration = value; }

        /// <summary>Called once when the sequence's running time reaches FireTime.</summary>
        public abstract void FireEvent();
        /// <summary>Called each frame of the event's span with the seconds since it fired.</summary>
        public abstract void ProcessEvent(float runningTime);
        /// <summary>Called once when the running time passes FireTime + Duration.</summary>
        public virtual void EndEvent() { }
        /// <summary>Called on events that fired when their sequence is stopped.</summary>
        public virtual void StopEvent() { }
        /// <summary>Puts back what the event changed.</summary>
        public virtual void UndoEvent() { }
    }

    /// <summary>The name an event shows under in the sequencer's menus.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerFriendlyNameAttribute : Attribute
    {
        public string FriendlyName { get; }
        public USequencerFriendlyNameAttribute(string friendlyName) { FriendlyName = friendlyName; }
    }

    /// <summary>The menu path an event is listed under.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerEventAttribute : Attribute
    {
        public string EventPath { get; }
        public USequencerEventAttribute(string eventPath) { EventPath = eventPath; }
    }

    /// <summary>Marks an event whose duration the timeline does not show.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerEventHideDurationAttribute : Attribute { }
}

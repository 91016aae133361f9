// Stand-in for uSequencer (WellFired): a sequence that plays the USEventBase components on its
// object and below it in time order, frame by frame, as the engine's Update runs it.
using System;
using System.Linq;
using UnityEngine;

namespace WellFired
{
    public class USSequencer : MonoBehaviour
    {
        [SerializeField] float m_Duration = 10f;
        [SerializeField] float m_PlaybackRate = 1f;
        [NonSerialized] float m_RunningTime;
        [NonSerialized] bool m_Playing, m_Finished;

        /// <summary>Length of the sequence in seconds.</summary>
        public float Duration { get => m_Duration; set => m_Duration = Mathf.Max(0f, value); }
        /// <summary>Multiplies the (scaled) frame time; 0.5 plays at half speed.</summary>
        public float PlaybackRate { get => m_PlaybackRate; set => m_PlaybackRate = value; }
        /// <summary>Seconds played since the start of the sequence.</summary>
        public float RunningTime => m_RunningTime;
        public bool IsPlaying => m_Playing;
        /// <summary>Raised when the running time reaches Duration; the sequence has stopped playing by then.</summary>
        public event Action<USSequencer> PlaybackFinished;

        /// <summary>Starts, or resumes after Pause; after the end it plays again from the start.</summary>
        public void Play()
        {
            if (m_Playing) return;
            if (m_Finished) Rewind();
            m_Playing = true;
        }

        /// <summary>Holds the running time; Play resumes from it.</summary>
        public void Pause() { m_Playing = false; }

        /// <summary>Stops the events that fired and goes back to the start.</summary>
        public void Stop()
        {
            var fired = GetComponentsInChildren<USEventBase>(true).Where(x => x.m_Fired && Owns(x)).OrderBy(x => x.FireTime);
            foreach (var e in fired.Reverse())
                try { e.StopEvent(); } catch (Exception ex) { Debug.LogException(ex); }
            Rewind();
        }

        void Rewind()
        {
            m_Playing = m_Finished = false;
            m_RunningTime = 0f;
            foreach (var e in GetComponentsInChildren<USEventBase>(true).Where(Owns)) e.m_Fired = e.m_Ended = false;
        }

        /// <summary>The events this sequence drives (not those under a nested sequence), by fire time.</summary>
        USEventBase[] Events() => GetComponentsInChildren<USEventBase>().Where(Owns).OrderBy(e => e.FireTime).ToArray();
        bool Owns(USEventBase e) => e.GetComponentInParent<USSequencer>() == this;

        void Update()
        {
            if (!m_Playing) return;
            const float eps = 1E-5f;
            m_RunningTime = Mathf.Min(m_RunningTime + Time.deltaTime * Mathf.Max(0f, m_PlaybackRate), m_Duration);
            bool end = m_RunningTime + eps >= m_Duration;
            foreach (var e in Events())
            {
                if (e.m_Ended || !m_Playing) continue;
                try
                {
                    if (!e.m_Fired)
                    {
                        if (m_RunningTime + eps < e.FireTime) continue;
                        e.m_Fired = true;
                        e.FireEvent();
                    }
                    float since = m_RunningTime - e.FireTime;
                    if (e.Duration > 0f && since + eps < e.Duration) e.ProcessEvent(since);
                    else
                    {
                        if (e.Duration > 0f) e.ProcessEvent(e.Duration);
                        e.m_Ended = true;
                        e.EndEvent();
                    }
                }
                catch (Exception ex) { Debug.LogException(ex); }
            }
            if (!end || !m_Playing) return;
            foreach (var e in Events().Where(x => x.m_Fired && !x.m_Ended))
            {
                e.m_Ended = true;
                try { e.EndEvent(); } catch (Exception ex) { Debug.LogException(ex); }
            }
            m_Playing = false;
            m_Finished = true;
            PlaybackFinished?.Invoke(this);
        }
    }
}

/*
 * A sequencer event that tweens an AudioSource's volume to fadeTo over fadeIn seconds when fired
 * in play mode.
 */
using UnityEngine;
using DG.Tweening;

using WellFired;
[USequencerFriendlyName("Fade Audio Tween")]
[USequencerEvent("-Custom/Fade Audio Tween")]
[USequencerEventHideDuration]
public class USFadeAudioTween : USEventBase
{
    [Header("Fade Settings")]
    public AudioSource source;
    public float fadeTo;
    public float fadeIn = 1f;

    public void Update()
    {
        // Copying fadeIn into Duration every frame keeps the event's timeline length equal to the
        // fade time.
        base.Duration = fadeIn;
    }

    public override void FireEvent()
    {
        if (source)
        {
            if (!Application.isPlaying)
                return;

            source.DOFade(fadeTo, fadeIn);
        }
        else
        {
            // A missing source only logs a warning, and it does so even outside play mode.
            Debug.LogWarning("No receiver");
        }
    }

    public override void ProcessEvent(float deltaTime)
    {

    }
}

/*
 * A sequencer event that plays one movement clip from a set on an audio source when fired. Each
 * frame it sets the event's duration to the length of the chosen clip.
 */
using UnityEngine;
using WellFired;

[USequencerEvent("-Custom_W03/Eveline Move Sfx")]
[USequencerFriendlyName("EvelineMoveSfx")]
[USequencerEventHideDuration]
public class W03P03_EvMoveSfx : USEventBase
{
    [Space]
    public bool playOnEditor;

    [Space]
    public int soundToPlay;

    [Space]
    public AudioSource evelineSource;
    public AudioClip [] evelineMoves;

    void Update ()
    {
        if (evelineMoves != null && evelineMoves.Length > 0)
        {
            // soundToPlay must be a valid index into evelineMoves, or this throws every frame.
            Duration = evelineMoves[soundToPlay].length;
        }
    }

    public override void FireEvent()
    {
        // Stop playback in the editor
        if (!Application.isPlaying && !playOnEditor)
        {
            return;
        }

        if (Application.isPlaying && playOnEditor)
        {
            evelineSource.PlayOneShot(evelineMoves[soundToPlay]);
        }

        // This line runs whenever the application is playing, and outside play mode only when
        // playOnEditor is set.
        evelineSource.PlayOneShot(evelineMoves[soundToPlay]);
    }

    public override void ProcessEvent(float deltaTime)
    {

    }
}

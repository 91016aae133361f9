/*
 * A sequencer event that fades either a UI Image or a SpriteRenderer to alpha fadeTo over fadeIn
 * seconds, chosen by isSpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using WellFired;
[USequencerFriendlyName("Fade Screen UI")]
[USequencerEvent("-Custom/Fade Screen UI")]
[USequencerEventHideDuration]
public class USFadeScreenUI : USEventBase
{
    [Header("Fade Stuff")]
    public bool isSpriteRenderer;
    public Image fadeSprite;
    public SpriteRenderer fadeSpritRenderer;
    public float fadeIn = 0.3f;
    public float fadeTo = 1f;

    public void Update()
    {
        // Duration follows fadeIn every frame, so the timeline shows the real fade length.
        base.Duration = fadeIn;
    }

    public override void FireEvent()
    {
        if (!Application.isPlaying)
            return;

        // Only the target selected by isSpriteRenderer must be assigned, and the other field is
        // never read.
        if (!isSpriteRenderer)
        {
            fadeSprite.DOFade(fadeTo, fadeIn);
        }
        else
        {
            fadeSpritRenderer.DOFade(fadeTo, fadeIn);
        }
    }

    public override void ProcessEvent(float deltaTime)
    {

    }
}

/*
 * Draws a full-screen texture over the game whose opacity, alpha, DOTween moves linearly. FadeIn
 * takes alpha from 1 to 0 and FadeOut from 0 to 1, each over fadeIn seconds, then raises OnToZero
 * or OnToOne. The fade mode decides which fade runs automatically: on every enable when doOnEnable
 * is set, otherwise once in Start. NoFade hides the overlay.
 */
using UnityEngine;
using DG.Tweening;

public class FadeScreenTween : MonoBehaviour
{
    public bool doOnEnable;
    [Space]
    public Texture2D fadeText;
    public FadeInOut fade = FadeInOut.In;
    /// <summary>
    /// Duration in seconds, shared by both FadeIn and FadeOut.
    /// </summary>
    public float fadeIn = 0.5f;
    [HideInInspector]
    public float alpha = 1.0f;
    [HideInInspector]
    public delegate void AlphaToZero();
    [HideInInspector]
    public event AlphaToZero OnToZero;
    [HideInInspector]
    public delegate void AlphaToOne();
    [HideInInspector]
    public event AlphaToOne OnToOne;
    [HideInInspector]
    public enum FadeInOut
    {
        In,
        Out,
        NoFade
    }

    private void OnEnable()
    {
        if(doOnEnable)
        {
            if (fade == FadeInOut.In)
            {  
                alpha = 1.0f;
                FadeIn();
            }
            else if(fade == FadeInOut.Out)
            {
                alpha = 0f;
                FadeOut();
            }
        }
    }

    void Start()
    {
        if (!doOnEnable)
        {
            if (fade == FadeInOut.In)
            {  
                alpha = 1.0f;
                FadeIn();
            }
            else if(fade == FadeInOut.Out)
            {
                alpha = 0f;
                FadeOut();
            }
        }
    }

    public void FadeIn()
    {
        DOTween.To(x => alpha = x, 1f, 0f, fadeIn).SetEase(Ease.Linear).OnComplete(() => 
        {
            AlphaIsZero();
        });
        // Setting the mode lets OnGUI keep drawing while the tween runs, even when the mode was
        // NoFade.
        fade = FadeInOut.In;
    }

    public void FadeOut()
    {
        DOTween.To(x => alpha = x, 0f, 1f, fadeIn).SetEase(Ease.Linear).OnComplete(() => 
        {
            AlphaIsOne();
        });
        fade = FadeInOut.Out;
    }

    void OnGUI()
    {
        // Lower GUI depth draws in front, so -1000 puts the overlay above OnGUI content with
        // higher depth.
        GUI.depth = -1000;

        if(fade == FadeInOut.NoFade)
            return;

        // Keeps the current tint and replaces only its alpha, so at alpha 0.5 the texture is half
        // transparent.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeText);
    }

    void AlphaIsOne()
    {
        // The null check skips raising the event when nothing is subscribed.
        if(OnToOne != null)
            OnToOne();
    }

    void AlphaIsZero()
    {
        if(OnToZero != null)
            OnToZero();
    }
}

/*
 * Screen fade interaction: Interact locks player control, enables fadeSource and tweens alpha from
 * 0 to 1 over fadeIn seconds. OnGUI draws fadeText across the whole screen at that alpha once fade
 * is Out. When the tween finishes, DoInteraction waits fadeDelay seconds and then enables the
 * music and sequence objects; alpha is left at 1, so the texture keeps covering the screen.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class DreaMiniInteract : MonoBehaviour
{
    public Texture2D fadeText;

    [Space]
    public GameObject musicObj;
    public GameObject sequence;

    [Space]
    public GameObject fadeSource;

    [Space]
    public bool unlockAchievement;

    [HideInInspector]
    public float alpha = 0.0f;
    public float fadeIn = 0.5f;

    public float fadeDelay = 1.5f;

    [HideInInspector]
    public FadeInOut fade = FadeInOut.NoFade;

    [HideInInspector]
    public enum FadeInOut
    {
        In,
        Out,
        NoFade
    };

    public void Interact()
    {

        GameManager.canBeControlled = false;
        fadeSource.SetActive(true);
        FadeOut();

        if(unlockAchievement)
        {
        }
    }

    public void FadeOut()
    {
        DOTween.To(x => alpha = x, 0, 1, fadeIn).OnComplete(() => StartCoroutine(DoInteraction()));
        fade = FadeInOut.Out;
    }

    void OnGUI()
    {
        // Lower depth draws on top, so the fade covers other OnGUI content that has a higher
        // depth.
        GUI.depth = -1000;

        if (fade == FadeInOut.Out)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeText);
        }
        else if(fade == FadeInOut.NoFade)
        {

        }
    }

    IEnumerator DoInteraction()
    {
        yield return new WaitForSeconds(fadeDelay);
        musicObj.SetActive(true);
        sequence.SetActive(true);
    }
}

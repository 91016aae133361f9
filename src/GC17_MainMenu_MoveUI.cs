/*
 * Plays the menu sound and keeps GC2017_MainMenu_HandleSelection disabled. Once the FPH_FadeCamera
 * alpha on this object drops to 0.3 or below, it fades in the corner images and slides the buttons
 * and logo into place. It then re-enables the selection component, so menu input only works after
 * the intro.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class GC17_MainMenu_MoveUI : MonoBehaviour
{
    public AudioSource this_AudioSource;
    public AudioClip menuShow;

    public Image upperLeft_Sprite;
    public Image lowerRight_Sprite;
    public RectTransform playAll;
    public RectTransform cap1;
    public RectTransform cap2;
    public RectTransform gameLogo;

    /// <summary>
    /// Guards Update so HandleUIAnim is started only once.
    /// </summary>
    bool screenFaded;

	void Start ()
    {
        screenFaded = false;
        this_AudioSource.PlayOneShot(menuShow);
        gameObject.GetComponent<GC2017_MainMenu_HandleSelection>().enabled = false;
        // Alpha 0 hides the corner images until HandleUIAnim fades them to 1.
        upperLeft_Sprite.color = new Color(1, 1, 1, 0);
        lowerRight_Sprite.color = new Color(1, 1, 1, 0);
    }
	
	void Update ()
    {
	    if(!screenFaded && gameObject.GetComponent<FPH_FadeCamera>().alpha <= 0.3f)
        {
            screenFaded = true;
            StartCoroutine("HandleUIAnim");
        }
	}

    void MoveElement()
    {
        playAll.DOAnchorPos(new Vector2(-500, 206), 0.5f);
        cap1.DOAnchorPos(new Vector2(-500, 131.7f), 0.5f).SetDelay(0.3f);
        cap2.DOAnchorPos(new Vector2(-500, 56.7f), 0.5f).SetDelay(0.6f);
        gameLogo.DOAnchorPos(new Vector2(401, -124), 0.5f);
    }

    IEnumerator HandleUIAnim()
    {
        upperLeft_Sprite.DOFade(1, 0.7f);
        lowerRight_Sprite.DOFade(1, 0.7f);

        yield return new WaitForSeconds(.5f);

        playAll.DOAnchorPos(new Vector2(-500, 206), 0.5f);
        // The 0.3 s and 0.6 s delays stagger the buttons from top to bottom.
        cap1.DOAnchorPos(new Vector2(-500, 131.7f), 0.5f).SetDelay(0.3f);
        cap2.DOAnchorPos(new Vector2(-500, 56.7f), 0.5f).SetDelay(0.6f);
        gameLogo.DOAnchorPos(new Vector2(401, -124), 0.5f);
        // Selection is enabled 0.5 s after the slides start, before cap1 and cap2 have finished
        // (they end at 0.8 s and 1.1 s).
        yield return new WaitForSeconds(.5f);
        gameObject.GetComponent<GC2017_MainMenu_HandleSelection>().enabled = true;
    }
}

/*
 * Crossfades audio: on enable this source rises to volume 0.25 while the main source fades out
 * over half a second, and on disable this source fades out while the main source returns to 0.4.
 */
using UnityEngine;
using DG.Tweening;

public class FadeEnableDisable : MonoBehaviour
{
    public AudioSource thisSource;
    public AudioSource mainSource;

    private void OnEnable()
    {
        thisSource.DOFade(0.25f, 0.5f);
        mainSource.DOFade(0.0f, 0.5f);
    }

    private void OnDisable()
    {
        thisSource.DOFade(0.0f, 0.5f);
        mainSource.DOFade(0.4f, 0.5f);
    }
}

/*
 * Each time the object is enabled, tweens its AudioSource volume to fadeTo over fadeIn seconds.
 */
using UnityEngine;

using DG.Tweening;

public class FadeAudioOnStart : MonoBehaviour
{
    public float fadeTo = 1;
    public float fadeIn = 1;

    void OnEnable()
    {
        gameObject.GetComponent<AudioSource>().DOFade(fadeTo, fadeIn);
    }
}

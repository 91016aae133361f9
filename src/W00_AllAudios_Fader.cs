/*
 * Silences seven ambient audio sources at load and later fades them together, either up to each
 * source's own base volume or down to silence, over a duration the caller passes in. Awake zeroes
 * every source's volume, so nothing is heard, even from sources that play on awake, until
 * GoFadeAudio_ON is called. Each fade is a DOTween volume tween that starts from whatever volume
 * the source has when the call is made.
 */
using UnityEngine;
using DG.Tweening;
#pragma warning disable 649

public class W00_AllAudios_Fader : MonoBehaviour {
    [Header ("Ambient Source 01")]
    public AudioSource ambientSource_01;
    [Header ("Ambient Source 02")]
    public AudioSource ambientSource_02;
    [Header ("Ambient Source 03")]
    public AudioSource ambientSource_03;
    [Header ("Ambient Source 04")]
    public AudioSource ambientSource_04;
    [Header ("Ambient Source 05")]
    public AudioSource ambientSource_05;
    [Header ("Ambient Source 06")]
    public AudioSource ambientSource_06;
    [Header ("Ambient Source 07")]
    public AudioSource ambientSource_07;

    /// <summary>
    /// These are the targets GoFadeAudio_ON fades to, one per source. Source 04 settles at 0.2 and
    /// source 07 at 0.5, while the rest reach full volume.
    /// </summary>
    public float ambientSource_01_BaseVol = 1f;
    public float ambientSource_02_BaseVol = 1f;
    public float ambientSource_03_BaseVol = 1f;
    public float ambientSource_04_BaseVol = 0.2f;
    public float ambientSource_05_BaseVol = 1f;
    public float ambientSource_06_BaseVol = 1f;
    public float ambientSource_07_BaseVol = 0.5f;

    void Awake () {
        ambientSource_01.volume = 0;
        ambientSource_02.volume = 0;
        ambientSource_03.volume = 0;
        ambientSource_04.volume = 0;
        ambientSource_05.volume = 0;
        ambientSource_06.volume = 0;
        ambientSource_07.volume = 0;
    }

    void Update () {

    }

    /// <summary>
    /// fadeAudioIn is the tween duration in seconds, shared by all seven sources. For example, 2
    /// takes source 04 from 0 to 0.2 over two seconds.
    /// </summary>
    public void GoFadeAudio_ON ( float fadeAudioIn ) {
        ambientSource_01.DOFade ( ambientSource_01_BaseVol, fadeAudioIn );
        ambientSource_02.DOFade ( ambientSource_02_BaseVol, fadeAudioIn );
        ambientSource_03.DOFade ( ambientSource_03_BaseVol, fadeAudioIn );
        ambientSource_04.DOFade ( ambientSource_04_BaseVol, fadeAudioIn );
        ambientSource_05.DOFade ( ambientSource_05_BaseVol, fadeAudioIn );
        ambientSource_06.DOFade ( ambientSource_06_BaseVol, fadeAudioIn );
        ambientSource_07.DOFade ( ambientSource_07_BaseVol, fadeAudioIn );
    }

    /// <summary>
    /// Every source only has its volume tweened to zero; none is stopped, so a later GoFadeAudio_ON
    /// brings them back.
    /// </summary>
    public void GoFadeAudio_Off ( float fadeAudioIn ) {
        ambientSource_01.DOFade ( 0f, fadeAudioIn );
        ambientSource_02.DOFade ( 0f, fadeAudioIn );
        ambientSource_03.DOFade ( 0f, fadeAudioIn );
        ambientSource_04.DOFade ( 0f, fadeAudioIn );
        ambientSource_05.DOFade ( 0f, fadeAudioIn );
        ambientSource_06.DOFade ( 0f, fadeAudioIn );
        ambientSource_07.DOFade ( 0f, fadeAudioIn );
    }
}

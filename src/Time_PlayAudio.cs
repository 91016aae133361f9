/*
 * Plays slowClip once when the linked switch enters its slowdown and loops fastClip when it
 * restores, stopping the source first each time. It is subscribed to OnActivation only while
 * enabled.
 */
using UnityEngine;

public class Time_PlayAudio : MonoBehaviour
{
    public Time_BaseSwitch thisSwitch;

    [Space]
    [Header("Audio Stuff")]
    public AudioSource _source;

    [Space]
    public AudioClip slowClip;
    public AudioClip fastClip;

    void OnEnable()
    {
        thisSwitch.OnActivation += ActivationPerformed;
    }

    void OnDisable()
    {
        thisSwitch.OnActivation -= ActivationPerformed;
    }

    void ActivationPerformed()
    {
        if (thisSwitch.done)
        {
            _source.Stop();
            _source.loop = false;
            _source.PlayOneShot(slowClip);
        }
        else
        {
            _source.Stop();
            _source.clip = fastClip;
            _source.loop = true;
            _source.Play();
        }
    }
}

/*
 * Switches a looping AudioSource between slowClip and fastClip whenever the linked Time_BaseSwitch
 * raises OnActivation, choosing by its done flag. thisSwitch must be set before the component is
 * enabled, because subscribing happens in OnEnable.
 */
using UnityEngine;

public class Time_ChangeAudioClip : MonoBehaviour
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
            _source.clip = slowClip;
            _source.loop = true;
            _source.Play();
        }
        else
        {
            _source.clip = fastClip;
            _source.loop = true;
            _source.Play();
        }
    }
}

/*
 * Slows whatever animations are playing when the linked switch starts its slowdown and restores
 * speed when it ends. Only the last playing state found is remembered in currAnim, so only that
 * one gets startSpeed back. Restore does nothing unless currAnim holds a name longer than one
 * character.
 */
using UnityEngine;

public class Time_SlowdownAnim : MonoBehaviour
{
    public Time_BaseSwitch thisSwitch;

    [Space]
    [Header("Animation Stuff")]
    public Animation _animation;

    [Space]
    public float slowSpeed = 0.5f;
    public float startSpeed = 1f;

    string currAnim = string.Empty;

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
            foreach (AnimationState state in _animation)
            {
                if (_animation.IsPlaying(state.name))
                {
                    currAnim = state.name;

                    _animation[state.name].speed = slowSpeed;
                }
            }
        }
        else if (currAnim != null && currAnim.Length > 1)
        {
            _animation[currAnim].speed = startSpeed;
            currAnim = string.Empty;
        }
    }
}

/*
 * Cross-fades to animOnSlow when the linked Time_BaseSwitch starts its slowdown and to
 * animOnRestore when it ends, setting each one's wrap mode first. It listens to OnActivation only
 * while enabled.
 */
using UnityEngine;

public class Time_PlayAnim : MonoBehaviour
{
    public Time_BaseSwitch thisSwitch;

    [Space]
    [Header("Animation Stuff")]
    public Animation _animation;

    [Space]
    public WrapMode wrapModeSlow;
    public AnimationClip animOnSlow;

    [Space]
    public WrapMode wrapModeRestore;
    public AnimationClip animOnRestore;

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
            _animation.wrapMode = wrapModeSlow;
            _animation.CrossFade(animOnSlow.name);
        }
        else
        {
            _animation.wrapMode = wrapModeRestore;
            _animation.CrossFade(animOnRestore.name);
        }
    }
}

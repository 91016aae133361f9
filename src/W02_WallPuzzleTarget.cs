/*
 * Lowers a wall once when its light target reports activation with done set. The wall plays the
 * animation once and a sound.
 */
using UnityEngine;
using DG.Tweening;

public class W02_WallPuzzleTarget : MonoBehaviour
{
    [Header("Light Target")]
    public BaseLightTarget thisLightTarget;

    [Header("This Wall")]
    public Animation wallAni;
    public AnimationClip wallDown;

    [Space]
    public AudioSource wallSource;
    public AudioClip wallDownClip;

    bool done;

    void Start()
    {

        // Keeps the target inactive until other code, such as the blocker's exit handler, sets
        // canBeActivated to true.
        thisLightTarget.canBeActivated = false;

    }

    void OnEnable()
    {

        // Subscribing here and unsubscribing in OnDisable stops the handler from being added twice
        // when the object is re-enabled.
        thisLightTarget.OnActivation += ActivationPerformed;

    }

    void OnDisable()
    {

        thisLightTarget.OnActivation -= ActivationPerformed;

    }

    void ActivationPerformed()
    {

        if (thisLightTarget.done == true)
        {

            if (!done)
            {
                done = true;

                wallAni.wrapMode = WrapMode.Once;
                wallAni.CrossFade(wallDown.name);
                wallSource.PlayOneShot(wallDownClip);

            }

        }

    }

}

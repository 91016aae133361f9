/*
 * While a collider named lightTriggerName overlaps this trigger, sets the light target's
 * canBeActivated to false, and sets it back to true when that collider leaves. The done flag makes
 * each overlap change the target only once.
 */
using UnityEngine;
using DG.Tweening;

public class W02_WallPuzzleBlocker : MonoBehaviour
{

    [Header("Light Target")]
    public BaseLightTarget thisLightTarget;

    bool done;

    [Space]
    public string lightTriggerName = "LightBeam_Particle_Trigger";

    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == lightTriggerName)
        {
            if (!done)
            {

                done = true;

                thisLightTarget.canBeActivated = false;

            }
        }

    }

    /// <summary>
    /// Repeats the Enter logic; once done is true it does nothing on later frames of the same
    /// overlap.
    /// </summary>
    void OnTriggerStay(Collider col)
    {

        if (col.gameObject.name == lightTriggerName)
        {
            if (!done)
            {

                done = true;

                thisLightTarget.canBeActivated = false;

            }
        }

    }

    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.name == lightTriggerName)
        {
            if (done)
            {

                done = false;

                thisLightTarget.canBeActivated = true;

            }
        }

    }


}

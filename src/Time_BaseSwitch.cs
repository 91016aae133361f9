/*
 * SlowDown sets done, clears the tag so the time sphere's tag check ignores this object, and
 * raises OnActivation. restoreTimeAfter seconds later, RestoreDone clears done, puts the tag back
 * and raises the event again. Listeners read done to tell which phase they are in, which is why
 * done changes before the event fires.
 */
using UnityEngine;

public class Time_BaseSwitch : MonoBehaviour
{
    [Header("Slowdown Settings")]
    public float restoreTimeAfter = 5f;

    [HideInInspector]
    public bool done;

    [HideInInspector]
    public delegate void ActivateSwitch();
    [HideInInspector]
    public event ActivateSwitch OnActivation;

    public void SlowDown()
    {
        if (!done)
        {
            // Set Slowdown Started
            done = true;

            // Not Interactable
            gameObject.tag = "Untagged";

            DoDelegate();

            Invoke("RestoreDone", restoreTimeAfter);
        }
    }

    void RestoreDone()
    {
        if (done)
        {
            // Set Slowdown Done
            done = false;

            // Set Interactable
            gameObject.tag = "InteractObject_Time";

            DoDelegate();
        }
    }

    void DoDelegate()
    {
        if(OnActivation != null)
        {
            OnActivation();
        }
    }
}

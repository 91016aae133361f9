/*
 * Sets each object in objToSwitch active or inactive from objToSwitchState when the linked switch
 * starts its slowdown, and from objToSwitchInitState when it ends.
 */
using UnityEngine;

public class Time_ToggleObj : MonoBehaviour
{
    public Time_BaseSwitch thisSwitch;

    [Space]
    [Header("Toggle Objects")]
    public GameObject[] objToSwitch;
    public bool[] objToSwitchState;
    /// <summary>
    /// Both state arrays are read by the same index as objToSwitch, so each needs at least as many
    /// entries.
    /// </summary>
    public bool[] objToSwitchInitState;

    bool done;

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
            for (int i = 0; i < objToSwitch.Length; i++)
            {
                objToSwitch[i].SetActive(objToSwitchState[i]);
            }
        }
        else
        {
            for (int i = 0; i < objToSwitch.Length; i++)
            {
                objToSwitch[i].SetActive(objToSwitchInitState[i]);
            }
        }
    }
}

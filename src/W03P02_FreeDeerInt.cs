/*
 * When its switch fires with isOnOff true, calls the deer manager's CanDo once; the done flag
 * ignores later activations, so each switch counts only once.
 */
using UnityEngine;
using DG.Tweening;

public class W03P02_FreeDeerInt : MonoBehaviour
{

    public BaseSwitch thisSwitch;

    [Space]
    public W03P02_FreeDeerMngr deerManager;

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

        if (thisSwitch.isOnOff == true)
        {

            if (!done)
            {

                done = true;

                deerManager.CanDo();

            }

        }
    }

}

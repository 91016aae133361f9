/*
 * Turns on a sequence object the first time the linked switch fires with isOnOff true. Later
 * activations are ignored.
 */
using UnityEngine;

public class W03P06_ActSeq : MonoBehaviour
{
    public BaseSwitch thisSwitch;

    [Space]
    public GameObject sequence;
 
    private bool done;

    void OnEnable ()
    {
        // Subscribing here and removing the handler in OnDisable means activations are only
        // handled while this component is enabled.
        this.thisSwitch.OnActivation += new BaseSwitch.ActivateSwitch(this.ActivationPerformed);
    }

    void OnDisable ()
    {
        this.thisSwitch.OnActivation -= new BaseSwitch.ActivateSwitch(this.ActivationPerformed);
    }

    private void ActivationPerformed ()
    {
        if (this.thisSwitch.isOnOff && this.done == false)
        {
            this.done = true;
            this.sequence.SetActive(true);
        }
    }
}

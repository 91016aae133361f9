/*
 * Shows a platform and its particle object the first time the linked switch fires with isOnOff
 * true. The done flag blocks repeats, even if the switch is later turned off and on again.
 */
using UnityEngine;

public class W03P06_Salt01IntPlat : MonoBehaviour
{
    public BaseSwitch thisSwitch;

    [Space]
    public GameObject plat;
    public GameObject platParticle;

    private bool done;

    void OnEnable ()
    {
        // The handler is attached only while this component is enabled.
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
            this.plat.SetActive(true);
            this.platParticle.SetActive(true);
        }
    }
}

/*
 * Keeps this object untagged, with its Sequence_ActivateInteraction disabled, until both the
 * floppy and button objects are active. Then it enables interaction, once.
 */
using UnityEngine;

public class W03P06_CheckReboot : MonoBehaviour
{
    public GameObject floppy;
    public GameObject button;

    private Sequence_ActivateInteraction actComp;

    private bool done;

    void Start ()
    {
        // A Sequence_ActivateInteraction must be on the same object, or Start and Update throw.
        this.actComp = GetComponent<Sequence_ActivateInteraction>();

        this.gameObject.tag = "Untagged";

        this.actComp.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.done == false && this.floppy.activeSelf && this.button.activeSelf)
        {
            this.done = true;
            this.gameObject.tag = "InteractObject";
            this.actComp.enabled = true;
        }
    }
}

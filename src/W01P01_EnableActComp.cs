/*
 * Whenever this object starts or is re-enabled, shows the equip button if no joystick is detected
 * or touch was used, and makes sure the actuator manager is enabled. Start and OnEnable run the
 * same two checks.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 649

public class W01P01_EnableActComp : MonoBehaviour {
    public W01_ActuatorManager actMngr;

    [Space]
    public GameObject equipObj;

    void Start () {
        // A total name length of zero means no joystick reports a name, whether none is connected
        // or only empty entries remain.
        if ( ( string.Concat(Input.GetJoystickNames ()).Length <= 0) || ( DetectAndroidTV.touchPressed ) ) {
            equipObj.GetComponent<Image> ().enabled = true;
            equipObj.GetComponent<Button> ().enabled = true;
        }

        if ( actMngr.enabled == false ) {
            actMngr.enabled = true;
        }
    }

    void OnEnable () {
        if ( ( string.Concat(Input.GetJoystickNames ()).Length <= 0) || ( DetectAndroidTV.touchPressed ) ) {
            equipObj.GetComponent<Image> ().enabled = true;
            equipObj.GetComponent<Button> ().enabled = true;
        }

        if ( actMngr.enabled == false ) {
            actMngr.enabled = true;
        }
    }
}

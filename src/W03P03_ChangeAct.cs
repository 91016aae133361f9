/*
 * On start, clears the equipped actuator, shows the equip button only when no joystick names are
 * reported, disables act02Mngr and act02Obj, and enables act03Mngr and act03Obj.
 */
using UnityEngine;

public class W03P03_ChangeAct : MonoBehaviour {

	public W02_ActuatorManager act02Mngr;
	public GameObject act02Obj;
	[Space]
	public W03_ActuatorManager act03Mngr;
	public GameObject act03Obj;
	[Space]
	public GameObject equipObj;

	void Start () {
		GameManager.equippedActuator = "none";

		// A total length of zero covers both an empty list and a list of empty names.
		if(string.Concat(Input.GetJoystickNames()).Length <= 0){
			equipObj.GetComponent<UnityEngine.UI.Image>().enabled = true;
			equipObj.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		
		act02Mngr.enabled = false;
		act02Obj.SetActive(false);
		
		act03Mngr.enabled = true;
		act03Obj.SetActive(true);
	}
}

/*
 * At start, clears the equipped actuator in GameManager and shows the equip button when no
 * joystick name is reported. It then switches from the first actuator manager and object to the
 * second.
 */
using UnityEngine;

public class W01_ChangeActuator : MonoBehaviour {
	public W01_ActuatorManager 	act01Mngr;
	public GameObject			act01Obj;
	[Space]
	public W02_ActuatorManager	act02Mngr;
	public GameObject			act02Obj;
	[Space]
	public GameObject			equipObj;
	
	// Use this for initialization
	void Start () {
		GameManager.equippedActuator = "none";  
		
		// The joined names have length 0 both for an empty list and for a list of empty names.
		if ( string.Concat(Input.GetJoystickNames()).Length<= 0 ) {       
			equipObj.GetComponent<UnityEngine.UI.Image>().enabled = true;
			equipObj.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}	
		act01Mngr.enabled = false;
		act01Obj.SetActive( false );
		act02Mngr.enabled =true;
		act02Obj.SetActive( true );
	}
}

/*
 * Shows each frame how many joystick names Unity reports, as a quick gamepad-presence check.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGamePadPresence : MonoBehaviour {
	
	public Text debugText;
	
	void Update ()
	{	
		
			   debugText.text = Input.GetJoystickNames().Length.ToString();
				
	}
	
}

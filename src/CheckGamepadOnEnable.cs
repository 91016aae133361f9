using UnityEngine;

/// <summary>
/// Shows gamepad or keyboard prompts depending on whether a joystick is listed when this object is
/// enabled.
/// </summary>
public class CheckGamepadOnEnable : MonoBehaviour 
{
	///<summary>
	///Base OBjs
	///<summary>
	public GameObject gamepad;
	public GameObject keyboard;

	void OnEnable()
	{
		// Unity can keep empty names for disconnected pads, so only a non-empty name counts as a
		// pad.
		if (string.Concat(Input.GetJoystickNames()).Length > 0)
		{
			gamepad.SetActive(true);
			keyboard.SetActive(false);
		}

		else
		{
			gamepad.SetActive(false);
			keyboard.SetActive(true);
		}
	}

	void OnDisable()
	{
		// Both prompts are hidden when this object is turned off.
		gamepad.SetActive(false);
		keyboard.SetActive(false);
	}
}

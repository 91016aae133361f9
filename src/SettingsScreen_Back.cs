/*
 * Swaps the settings panel back to the main pause panel when joystick button 1 is released or on a
 * direct call.
 */
using UnityEngine;

public class SettingsScreen_Back : MonoBehaviour
{
	public GameObject PauseUI_Main;
	public GameObject PauseUI_Settings;

	void Start()
	{
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.JoystickButton1))
		{
			SettingsButton_Close();
		}
	}

	public void SettingsButton_Close()
	{
		PauseUI_Main.SetActive(true);
		PauseUI_Settings.SetActive(false);
	}
}

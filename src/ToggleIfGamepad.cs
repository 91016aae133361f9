/*
 * In Awake, activates one group of input-prompt objects: the PS4 group on that platform, otherwise
 * the gamepad group when any joystick is reported, otherwise the keyboard group. It only switches
 * objects on, so the other groups keep the state the scene gave them.
 */
using UnityEngine;

public class ToggleIfGamepad : MonoBehaviour {
	public GameObject[] keyboard_Array;
	public GameObject[] gamepad_Array;
	public GameObject[] gamepad_ps4_Array;
	
	// Use this for initialization
	void Awake () {
		if (Application.platform == RuntimePlatform.PS4) {
			for(int i=0; i<gamepad_ps4_Array.Length; i++) {
				gamepad_ps4_Array[i].SetActive(true);
			}
		} else {
			// All joystick names are joined and the total length is tested, so a list holding only
			// empty strings counts as no gamepad.
			if (string.Concat(Input.GetJoystickNames()).Length > 0) {
				for(int i=0; i<gamepad_Array.Length; i++) {
					gamepad_Array[i].SetActive(true);
				}
			} else {
				for(int i=0; i<keyboard_Array.Length; i++) {
					keyboard_Array[i].SetActive(true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}

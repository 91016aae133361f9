/*
 * Applies fullscreenModeInt to Screen.fullScreen (1 fullscreen, 0 windowed) and saves it under
 * keyFullScreen. Other values change nothing but are still saved.
 */
using UnityEngine;

public class FullScreenManger : MonoBehaviour {

	public static string fullScreenString;
    [HideInInspector] public int fullscreenModeInt = 1;

	public void ToggleFullScreen () {
		if (fullscreenModeInt == 1) { //Fullscreen
			Screen.fullScreen = true;
		} else if(fullscreenModeInt == 0) { //Window
			Screen.fullScreen = false;
		}
		SaveManager.SaveSett_Int ("keyFullScreen", fullscreenModeInt);
	}
} //Main component closure

/*
 * Tracks the motion blur on/off state in blurInt, with a static label. ToggleBlur flips the state
 * and saves it under keyBlur, and PostProcessingManger polls blurInt to apply it.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class MotionBloorManager : MonoBehaviour {

	[HideInInspector] public int blurInt = 1;
	public static string motionBlurModeString = string.Empty;

	void OnEnable () {
		switch(blurInt) {
		case 0:
			motionBlurModeString = "DISABLED";
			break;
		case 1:
			motionBlurModeString = "ENABLED";
			break;
		}
	}
	
	public void ToggleBlur () {
		// A blurInt other than 0 or 1 is left untouched, but it is still saved below.
		if(blurInt == 1) { //Enable
			blurInt = 0;
			motionBlurModeString = "DISABLED";
		} else if (blurInt == 0) { //Disable
			blurInt = 1;
			motionBlurModeString = "ENABLED";
		}
		SaveManager.SaveSett_Int ("keyBlur", blurInt);
	}
} //Main component closure

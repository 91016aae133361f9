using UnityEngine;

/// <summary>
/// Tells the scripts which prompts to show. Awake detects the device: anything but Android is
/// notAndroidTV; an Android device with touch is a phone or tablet, one without is a TV.
/// touchPressed and buttonPressed remember whether the player last used touch or buttons.
/// </summary>
public class DetectAndroidTV : MonoBehaviour {

	public enum AndroidMode
	{
		notAndroidTV,
		ANDROID_PHONETABLET,
		ANDROID_TV
	}

	public static AndroidMode _androidMode;

	public static bool touchPressed;
	public static bool buttonPressed;

	void Awake () {

		if (Application.platform != RuntimePlatform.Android)
		{
			_androidMode = AndroidMode.notAndroidTV;
		}
		else if (Input.touchSupported)
		{
			_androidMode = AndroidMode.ANDROID_PHONETABLET;
		}
		else
		{
			_androidMode = AndroidMode.ANDROID_TV;
		}

	}
}

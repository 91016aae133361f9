/*
 * Saves a PNG screenshot to the user's personal folder when screenButton is released, and names it
 * from the current time.
 */
using UnityEngine;

using System;
using System.IO;

public class ScreenShot : MonoBehaviour {
	public KeyCode screenButton = KeyCode.O;
	public bool superSize;
	/// <summary>
	/// This is read only when superSize is set and is the capture's size factor; a value of 2 on a
	/// 1920×1080 screen gives a 3840×2160 image.
	/// </summary>
	public int supersizeOf = 2;

	void Update() {
		// GetKeyUp is true only on the frame the key is released, so holding the key takes one
		// shot.
		if(Input.GetKeyUp(screenButton)) {
			// The time parts come from one clock reading and are not zero-padded. For example,
			// 9:05:03.007 gives "screen_9-5-3-7.png".
			System.DateTime now = System.DateTime.Now;
			string now_hour = now.Hour.ToString();
			string now_minute = now.Minute.ToString();
			string now_second = now.Second.ToString();
			string now_milli = now.Millisecond.ToString();

			string fileName = now_hour + "-" + now_minute + "-" + now_second + "-" + now_milli;

			if (superSize) {
				ScreenCapture.CaptureScreenshot(
					Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.Personal),
						"screen_" + fileName + ".png" 
						),
					supersizeOf);
			} else {
				ScreenCapture.CaptureScreenshot(
					Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.Personal),
						"screen_" + fileName + ".png" 
						)
					);
			}

			// The log uses the same unpadded time parts as the file name, joined with colons.
			Debug.Log ("Took Screen at " + now_hour + ":" + 
			                     now_minute + ":" + 
			                     now_second + ":" + 
			                     now_milli);
		}
	}
}

using UnityEngine;

using System;
using System.IO;

public class ScreenShot : MonoBehaviour {
	public KeyCode screenButton = KeyCode.O;
	public bool superSize;
	public int supersizeOf = 2;

	void Update() {
		if(Input.GetKeyUp(screenButton)) {
			// Each time part is read from a separate DateTime.Now call and is not zero-padded. For
			// example, 9:05:03.007 gives "screen_9-5-3-7.png".
			string now_hour = System.DateTime.Now.Hour.ToString();
			string now_minute = System.DateTime.Now.Minute.ToString();
			string now_second = System.DateTime.Now.Second.ToString();
			string now_milli = System.DateTime.Now.Millisecond.ToString();

			string fileName = now_hour + "-" + now_minute + "-" + now_second + "-" + now_milli;

			// supersizeOf multiplies the output resolution. A value of 2 on 1920x1080 saves a
			// 3840x2160 image.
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

			Debug.Log ("Took Screen at " + now_hour + ":" + 
			                     now_minute + ":" + 
			                     now_second + ":" + 
			                     now_milli);
		}
	}
}

/*
 * On Xbox One only, turns off vsync and sets the target frame rate to 300 when the object wakes.
 */
using UnityEngine;

public class XboxOnePostProc : MonoBehaviour 
{
	void Awake() 
    {
	    if (Application.platform == RuntimePlatform.XboxOne)
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 300;
        }
	}
}

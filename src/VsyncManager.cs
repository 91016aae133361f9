/*
 * Keeps a menu index in step with QualitySettings.vSyncCount (0 off, 1 on) and publishes a label.
 * SetVsync saves the index under keyVsync and applies it.
 */
using UnityEngine;

public class VsyncManager : MonoBehaviour
{
    public static string vsyncString = string.Empty;
    [HideInInspector]
    public int vsyncInt = 0;

	void Start () 
    {
	    // A count of 2 or more matches no case, which leaves the index at 0 and the label empty.
	    switch (QualitySettings.vSyncCount)
        {
            case 0:
                vsyncInt = 0;
                vsyncString = "DISABLED";
                break;
            case 1:
                vsyncInt = 1;
                vsyncString = "ENABLED";
                break;
        }
	}

    public void SetVsync()
    {
        // The save runs before the switch, so an index outside 0 and 1 is stored but not applied.
        SaveManager.SaveSett_Int("keyVsync", vsyncInt);
        switch (vsyncInt)
        {
            case 0:
                QualitySettings.vSyncCount = 0;
                vsyncString = "DISABLED";
                break;
            case 1:
                QualitySettings.vSyncCount = 1;
                vsyncString = "ENABLED";
                break;
        }
    }
}

/*
 * The first time the switch reports on, activates flashSwitch, which stays active when the switch
 * later turns off.
 */
using UnityEngine;

public class W02_PinkAreaInt : MonoBehaviour {
	public BaseSwitch 	thisSwitch;
	public GameObject	flashSwitch;
	
	bool done;
	void OnEnable() {
		thisSwitch.OnActivation += ActivationPerformed;
	}
    
    void OnDisable() {
        thisSwitch.OnActivation -= ActivationPerformed;
    }
	
	private void ActivationPerformed () {
		if ( thisSwitch.isOnOff ) {
			if ( !done ) {
				done = true;
				flashSwitch.SetActive( true );
			}
		}
	}
}

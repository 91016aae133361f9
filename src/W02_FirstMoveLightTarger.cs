/*
 * Activates doorSequence the first time the light target fires OnActivation with done set. Later
 * events, including the target turning off, leave it active.
 */
using UnityEngine;

public class W02_FirstMoveLightTarger : MonoBehaviour {
	[Header( "Light Target" )]
	public BaseLightTarget thisLightTarget;
	
	[Space]
	public GameObject doorSequence;
	
	bool done;
	
	void OnEnable() {
        thisLightTarget.OnActivation += ActivationPerformed;
	}
    
    void OnDisable() {
        thisLightTarget.OnActivation -= ActivationPerformed;
    }
	
	private void ActivationPerformed () {
		if ( thisLightTarget.done ) {
			if ( !done ) {
				done = true;
				doorSequence.SetActive( true );
			}
		}
	}
}

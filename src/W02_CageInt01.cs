/*
 * On the switch's first on event, shows particle and then platform, each after its own delay.
 * Later events are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_CageInt01 : MonoBehaviour {
	[Header( "This Switch" )]
	public BaseSwitch thisSwitch;
	
	[Header( "Stuff to Switch" )]
	public GameObject particle;
	public GameObject platform;
	bool done;

	public float activationDelayParticle	= 1.0f;
	public float activationDelayPlatform	= 0.5f;

	void OnEnable() {
		thisSwitch.OnActivation += ActivationPerformed;
	}
    
    void OnDisable() {
        thisSwitch.OnActivation -= ActivationPerformed;
    }
	
	private void ActivationPerformed () {
		if ( !done ) {
			if ( thisSwitch.isOnOff ) {
				done = true;
				StartCoroutine( "ActivatePlatform" );
			}
		}
	}
	
	IEnumerator ActivatePlatform () {
		// The delays add up: with the defaults, particle appears 1.0 s after the event and
		// platform at 1.5 s.
		yield return new WaitForSeconds( activationDelayParticle );
		particle.SetActive(true);
		yield return new WaitForSeconds( activationDelayPlatform );
		platform.SetActive(true);
	}
}

/*
 * Shows or hides platform to follow the done state of a light target, reacting only to its
 * OnActivation event. Each change plays an appear or disappear particle for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_ActivateGolemTarget : MonoBehaviour {
	[Header( "Light Target" )]
	public BaseLightTarget thisLightTarget;
	
	[Header( "Platform To Appear" )]
	public GameObject platform;
	public GameObject particleAppear;
	public GameObject particleDisappear;
	
	/// <summary>
	/// Holds the last state acted on, so repeated events with an unchanged target state do nothing.
	/// </summary>
	bool done;
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the handler attached only while this
	/// component is enabled.
	/// </summary>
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
				platform.SetActive( true );
				StartCoroutine( "AppearParticle" ); 
			}
		}
		else {
			if ( done ) {
				done = false;
				platform.SetActive( false );
				StartCoroutine( "DisappearParticle" ); 
			}
		}
	}
	
	IEnumerator AppearParticle () {
		particleAppear.SetActive( true );
		yield return new WaitForSeconds( 1.0f );
		particleAppear.SetActive( false );
	}
	
	IEnumerator DisappearParticle () {
		particleDisappear.SetActive( true );
		yield return new WaitForSeconds( 1.0f );
		particleDisappear.SetActive( false );
	}
}

/*
 * Makes the bridge usable one second after the switch goes on: tags ponteObj as
 * InteractObject_Move, enables the final trigger and lights its emission. Turning the switch off
 * reverts the tag, the trigger, and the emission colour and strength.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_MouseInt02 : MonoBehaviour {
	public BaseSwitch 	thisSwitch;
	
	public GameObject 	ponteObj;
	[Space]
	public GameObject 	finalSequenceTrigger;
	[Header( "Ponte Stuff" )]
	public Renderer 	ponte;
	public Texture		emissionText;
	bool done;
	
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
				// Started by name so that the StopCoroutine call with the same name can cancel it.
				StartCoroutine( "Activation" );
			}
		}
		else {
			if ( !thisSwitch.isOnOff ) {
				done = false;
				// A switch turned off within the second cancels the pending activation.
				StopCoroutine( "Activation" );
				ponteObj.tag = "Untagged";
				finalSequenceTrigger.SetActive( false );
				ponte.materials[0].SetColor( "_EmissionColor", Color.black );
				ponte.materials[0].SetFloat( "_EmissionStrenght", 0.0f );
			}
		}
	}
	
	IEnumerator Activation () {
		yield return new WaitForSeconds( 1 );
		ponteObj.tag = "InteractObject_Move";
		finalSequenceTrigger.SetActive(true);
		ponte.materials[0].SetColor( "_EmissionColor", Color.white );
		ponte.materials[0].SetFloat( "_EmissionStrenght", 1.0f );
		// The emission texture set here stays in place when the switch later turns off.
		ponte.materials[0].SetTexture( "_Emission", emissionText );
	}
}

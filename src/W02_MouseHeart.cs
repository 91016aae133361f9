/*
 * On the switch's first on event, runs ShowMouse once. It shows the bridge particle, then the
 * bridge, then the heart particle together with the look-at sequence, each after its own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_MouseHeart : MonoBehaviour {
	[Header( "This Switch" )]
	public BaseSwitch thisSwitch;
	
	[Header( "Topo Anim" )]
	public Animation topoAnim;
	public AnimationClip topoJump;
	public AnimationClip topoIdle;
	
	[Header( "Bridge" )]
	public GameObject	bridgeObj;
	public Renderer		bridgeRnd;
	public GameObject	bridgeParticleAppear;
	
	[Header( "Particles" )]
	public GameObject heartParticle;
	
	[Header( "Look At Sequence" )]
	public GameObject sequence;
	
	/// <summary>
	/// Set before the coroutine starts, so further on events during the waits cannot start a second
	/// run.
	/// </summary>
	private bool done;

	[Header( "Platform Appear Delay" )]
	public float platformParticleDelay 	= 1.0f;
	public float platformActivationDelay	= 0.5f;
	
	[Header( "Mouse Appear Delay" )]
	public float heartParticleDelay 	= 0.5f;
	public float startAnimDelay 	  	= 0.5f;
	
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

				StartCoroutine( "ShowMouse" );
			}
		}
	}
	/// <summary>
	/// The delays add up: with the defaults, the bridge particle appears at 1.0 s, the bridge at
	/// 1.5 s, and the heart particle and sequence at 2.0 s after the event.
	/// </summary>
	IEnumerator ShowMouse () {
		yield return new WaitForSeconds( platformParticleDelay );
		bridgeParticleAppear.SetActive(true);
		yield return new WaitForSeconds( platformActivationDelay );
		bridgeObj.SetActive( true );
		yield return new WaitForSeconds( heartParticleDelay );
		heartParticle.SetActive(true);
		sequence.SetActive(true);

	}
}

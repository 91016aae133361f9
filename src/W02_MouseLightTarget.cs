/*
 * Keeps the light target locked until coveringRock is deactivated. After that it shows switch02
 * and its pillar while the target is done and hides them when it is not. If switch02 is on when
 * the target goes off, the switch is turned off first and the objects hide half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_MouseLightTarget : MonoBehaviour {

	[Header( "Light Target" )]
	public BaseLightTarget thisLightTarget;
	
	[Space]
	public GameObject coveringRock;
	[Header( "Switch 02" )]
	public BaseSwitch switch02;
	public GameObject switch02Obj;
	public GameObject switch02Pillar;
	public GameObject switch02ParticleAppear;
	public GameObject switch02ParticleDisappear;
	
	bool done;
	bool switching;
	
	// Use this for initialization
	void Start () {
		// Unlocked by Update, which polls coveringRock each frame; nothing here locks it again.
		thisLightTarget.canBeActivated = false;
	}
	
	void OnEnable() {
        thisLightTarget.OnActivation += ActivationPerformed;
	}
    
    void OnDisable() {
        thisLightTarget.OnActivation -= ActivationPerformed;
    }
	// Update is called once per frame
	void Update () {
		if ( !thisLightTarget.canBeActivated ) {
			if ( !coveringRock.activeSelf ) {
				thisLightTarget.canBeActivated = true;
			}
		}
	}
	
	private void ActivationPerformed () {
		// While SwitchOffSwitch runs, events are ignored rather than queued, so a target change
		// within that half second is not acted on.
		if ( !switching ) {
			if ( thisLightTarget.done ) {
				if ( !done ) {
					done = true;
					switch02Obj.SetActive( true );
					switch02Pillar.SetActive(true);
					StartCoroutine( "AppearParticle" );
				}
			}
			else {
				if ( done ) {
					if ( switch02.isOnOff ) {
						done = false;
						StartCoroutine( "SwitchOffSwitch" );
					}
					else {
						done = false;
						switch02Obj.SetActive( false );
						switch02Pillar.SetActive(false);
						StartCoroutine( "DisappearParticle" );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// switching stays true through the 0.5 s wait, which covers the time between the switch
	/// turning off and the objects hiding.
	/// </summary>
	IEnumerator SwitchOffSwitch () {
		switching = true;
		switch02.SwitchOff();
		yield return new WaitForSeconds( 0.5f );
		switch02Obj.SetActive( false );
		switch02Pillar.SetActive(false);
		StartCoroutine( "DisappearParticle" );
		switching = false;
	}
	
	IEnumerator AppearParticle () {
		switch02ParticleAppear.SetActive( true );
		yield return new WaitForSeconds( 1.0f );
		switch02ParticleAppear.SetActive( false );
	}
	
	IEnumerator DisappearParticle () {
		switch02ParticleDisappear.SetActive( true );
		yield return new WaitForSeconds( 1.0f );
		switch02ParticleDisappear.SetActive( false );
	}
}

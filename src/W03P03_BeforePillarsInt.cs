/*
 * Lowers a wall once, with its animation and sound, the first time the linked switch raises
 * OnActivation while its isOnOff is true.
 */
using UnityEngine;

public class W03P03_BeforePillarsInt : MonoBehaviour {

	public BaseSwitch thisSwitch;
	[Space]
	public Animation wallAnim;
	public AnimationClip goDownAnim;
	public AudioSource wallSource;
	public AudioClip goDownClip;
	bool done;

	/// <summary>
	/// Pairing this with OnDisable keeps a disabled object from reacting and stops the handler
	/// being added twice.
	/// </summary>
	void OnEnable(){
		thisSwitch.OnActivation += ActivationPerformed;
	}

	void OnDisable(){
		thisSwitch.OnActivation -= ActivationPerformed;
	}

	void ActivationPerformed(){
		if(thisSwitch.isOnOff == true && done == false){
			done = true;
			// Default lets the clip's own wrap mode decide whether it holds or loops.
			wallAnim.wrapMode = WrapMode.Default;
			wallAnim.CrossFade(goDownAnim.name);
			wallSource.PlayOneShot(goDownClip);
		} 
	}
}

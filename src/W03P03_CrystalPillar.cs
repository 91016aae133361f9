/*
 * Lights a pillar crystal while colliderOk touches it and turns it off when colliderOk leaves.
 * Each change sets the emission and plays the matching clip and sound once. The public done flag
 * lets W03P03_CrystalPillarMngr read the state each frame.
 */
using UnityEngine;

public class W03P03_CrystalPillar : MonoBehaviour {
	
	[Header("This Crystal")]
	public Animation crystalAni;
	public AnimationClip switchOn;
	public AnimationClip switchOff;
	[Space]
	public Renderer crystalRnd;
	[Space]
	public AudioSource crystalSource;
	public AudioClip crystalAudioOn;
	public AudioClip crystalAudioOff;
	[Header("Colliders")]
	public GameObject colliderOk;
	/// <summary>
	/// True only while colliderOk is inside; the manager needs all three pillars true in the same
	/// frame.
	/// </summary>
	[HideInInspector]public bool done;
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject == colliderOk && done == false){
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		} 
	}

	/// <summary>
	/// Fallback for the entry check. Once done is true it does nothing, so the effects are not
	/// replayed each physics step.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.gameObject == colliderOk && done == false){
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		} 
	}

	/// <summary>
	/// The done check makes sure only a lit crystal plays the off clip and sound.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.gameObject == colliderOk && done == true){
			done = false;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		} 
	}

	/// <summary>
	/// Only the first material instance of this renderer is changed: white at 1.3 when lit, black
	/// at 0 when off.
	/// </summary>
	void ToggleEmission (bool onOff){
		if(onOff == true){
			crystalRnd.materials[0].SetColor("_EmissionColor", Color.white);
			crystalRnd.materials[0].SetFloat("_EmissionStrenght", 1.3f);
		} else {
			crystalRnd.materials[0].SetColor("_EmissionColor", Color.black);
			crystalRnd.materials[0].SetFloat("_EmissionStrenght", 0f);
		}
	}

	void PlayOnOffAnim(bool onOff){
		if(onOff == true){
			crystalAni.wrapMode = WrapMode.ClampForever;
			crystalAni.CrossFade(switchOn.name);
			// Stopping first cuts any clip still playing from the other state.
			crystalSource.Stop();
			crystalSource.PlayOneShot(crystalAudioOn);
		} else {
			crystalAni.wrapMode = WrapMode.ClampForever;
			crystalAni.CrossFade(switchOff.name);
			crystalSource.Stop();
			crystalSource.PlayOneShot(crystalAudioOff);
		}
	}
}

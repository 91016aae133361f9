/*
 * Lights a crystal while colliderOk touches it. Entering or staying turns the emission white,
 * plays the on clip and sound, and shows beamOk. Leaving reverses all three. colliderNo01 and
 * colliderNo02 only show their own beam while inside and never light the crystal. done holds the
 * lit state, so each change of state runs once per contact.
 */
using UnityEngine;

public class W03P03_Crystal : MonoBehaviour {
	[Header("This Crystal")]
	public Animation crystalAni;
	public AnimationClip switchOn;
	public AnimationClip switchOff;
	public AnimationClip switchIdle;
	[Space]
	public Renderer crystalRnd;
	[Space]
	public AudioSource crystalSource;
	public AudioClip crystalAudioOn;
	public AudioClip crystalAudioOff;
	[Space]
	[Header("Colliders")]
	public GameObject colliderOk;
	public GameObject colliderNo01;
	public GameObject colliderNo02;
	[Header("Beams")]
	public GameObject beamOk;
	public GameObject beamNo01;
	public GameObject beamNo02;

	/// <summary>
	/// True only while colliderOk is inside and the crystal is lit.
	/// </summary>
	bool done;
	/// <summary>
	/// Gates lighting and the wrong beams on entry; exit ignores it, so turning off is never
	/// blocked.
	/// </summary>
	bool canBeActivated = true;
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject == colliderOk && done == false && canBeActivated == true){
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
			beamOk.SetActive(true);
		} 

		if(col.gameObject == colliderNo01 && canBeActivated == true) {
			beamNo01.SetActive(true);
		}

		if(col.gameObject == colliderNo02 && canBeActivated == true) {
			beamNo02.SetActive(true);
		}
	}

	/// <summary>
	/// Repeats the entry check every physics step, so the crystal also lights when canBeActivated
	/// turns true while colliderOk is already inside.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.gameObject == colliderOk && done == false && canBeActivated == true){
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
			beamOk.SetActive(true);
		} 
	}

	void OnTriggerExit(Collider col){
		if(col.gameObject == colliderOk && done == true){
			done = false;
			ToggleEmission(done);
			PlayOnOffAnim(done);
			beamOk.SetActive(false);
		} 

		// The activeSelf check skips SetActive when the beam is already hidden.
		if(col.gameObject == colliderNo01 && beamNo01.activeSelf) {
			beamNo01.SetActive(false);
		}

		if(col.gameObject == colliderNo02 && beamNo02.activeSelf) {
			beamNo02.SetActive(false);
		}
	}

	/// <summary>
	/// Renderer.materials hands back this renderer's own material instances, so only this crystal's
	/// first material changes.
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
			// Stopping first cuts a sound still playing, so on and off clips never overlap.
			crystalSource.Stop();
			crystalSource.PlayOneShot(crystalAudioOn);
		} else {
			crystalAni.wrapMode = WrapMode.ClampForever;
			crystalAni.CrossFade(switchOff.name);
			crystalSource.Stop();
			crystalSource.PlayOneShot(crystalAudioOff);
		}
	}

	/// <summary>
	/// Loops the idle clip and reopens activation by setting canBeActivated.
	/// </summary>
	void RestoreIdle(){
		canBeActivated = true;
		crystalAni.wrapMode = WrapMode.Loop;
		crystalAni.CrossFade(switchIdle.name);
	}
}

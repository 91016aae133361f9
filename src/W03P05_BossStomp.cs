/*
 * When a trigger collider named Arm_Right_Collider or Arm_Left_Collider enters, restarts the stomp
 * particle and plays a random stomp clip at full volume, then fades the source out.
 */
using UnityEngine;
using DG.Tweening;

public class W03P05_BossStomp : MonoBehaviour {

	public GameObject stompParticle;
	[Space]
	public AudioSource stompSource;
	public AudioClip[] stompClip;
	
	void OnTriggerEnter (Collider other){
		// Colliders with isTrigger off are skipped, so only trigger arm colliders stomp.
		if(other.isTrigger == true){
			if(other.gameObject.name == "Arm_Right_Collider" || other.gameObject.name == "Arm_Left_Collider"){
				stompSource.volume = 1f;
				// Turning the particle object off and on again restarts its effect even when it is
				// already active.
				stompParticle.SetActive(false);
				stompParticle.SetActive(true);
				stompSource.PlayOneShot(stompClip[Random.Range(0,stompClip.Length)]);
				// The fade waits 1.4 seconds and then takes 0.5; the next stomp sets the volume
				// back to 1.
				stompSource.DOFade(0f, 0.5f).SetDelay(1.4f);
			}
		}
	}
}

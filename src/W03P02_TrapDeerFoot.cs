/*
 * Plays one random footstep clip each time this trigger enters the object named SandW3_Flat, then
 * rearms when it leaves, giving one sound per contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class W03P02_TrapDeerFoot : MonoBehaviour {

	public AudioSource _audioSource;
	public AudioClip[] footClips;

	/// <summary>
	/// playSfx starts false, so the first touch only arms it on exit and sounds from the second
	/// touch on; canPlayAudio blocks both arming and playing.
	/// </summary>
	[HideInInspector]public bool playSfx;
	[HideInInspector]public bool canPlayAudio = true;

	void Start () {
		
	}
	
	
	void Update () {
		
	}

	void OnTriggerEnter (Collider collision){
		if(collision.gameObject.name == "SandW3_Flat" && playSfx == true && canPlayAudio == true){
			playSfx = false;
			// Random.Range with int bounds excludes the maximum, so four clips give an index from
			// 0 to 3.
			_audioSource.PlayOneShot(footClips[Random.Range(0,footClips.Length)]);
		}
	}

	void OnTriggerExit (Collider collision){
		if(collision.gameObject.name == "SandW3_Flat" && playSfx == false && canPlayAudio == true){
			playSfx = true;
		}
	}
}

/*
 * When the player enters, disables thisColl so this fires only once. It raises the wall with its
 * clip and sound and activates the dog and its collider.
 */
using UnityEngine;

public class W02_Bird01Trigger : MonoBehaviour {
	public Collider thisColl;
	[Header( "Wall" )]
	public Animation	wallAni;
	public AnimationClip wallUp;
	public AudioSource wallSource;
	public AudioClip	wallUpAudio;
	
	[Header( "Dog" )]
	public GameObject dogObj;
	public GameObject dogCollider;
	
	void OnTriggerEnter( Collider col ) {
		if ( col.gameObject.tag == "Player" ) {
			thisColl.enabled = false;
			wallAni.wrapMode = WrapMode.Default;
			wallAni.CrossFade( wallUp.name );
			wallSource.PlayOneShot( wallUpAudio );
			dogObj.SetActive(true);
			dogCollider.SetActive(true);
		}
	}
}

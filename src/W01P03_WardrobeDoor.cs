/*
 * Interact clears this object's tag, then plays the wardrobe's open clip and its sound.
 */
using UnityEngine;

public class W01P03_WardrobeDoor : MonoBehaviour {
	[Header( "Wardrobe Animation" )]
	public Animation		wardrobeAni;
	public AnimationClip	wardrobeOpen;

	[Header( "Wardrobe Sounds" )]
	public AudioSource 	wardrobeSource;
	public AudioClip	wardrobeOpenSound;

	public void Interact () {
		this.gameObject.tag = "Untagged";
		// ClampForever holds the clip's last frame, so the wardrobe stays open once the crossfade
		// ends.
		wardrobeAni.wrapMode = WrapMode.ClampForever;
		wardrobeAni.CrossFade( wardrobeOpen.name );
		wardrobeSource.PlayOneShot( wardrobeOpenSound );
	}
}

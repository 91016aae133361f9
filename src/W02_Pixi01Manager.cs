/*
 * Polls two PixiInteraction components and raises the big door, with its clip and sound, on the
 * first frame that both report done.
 */
using UnityEngine;

public class W02_Pixi01Manager : MonoBehaviour {
	public PixiInteraction pixi01;
	public PixiInteraction pixi02;
	[Header( "Wall" )]
	public Animation	bigDoorAni;
	public AnimationClip bigDoorUp;
	[Space]
	public AudioSource bigDoorSource;
	public AudioClip	bigDoorRise;
	
	[HideInInspector]
	public bool done;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ( !done ) {
			if ( pixi01.done && pixi02.done ) {
				done = true;
				PlayOpenDoor();
			}
		}
	}
	
	void PlayOpenDoor () {
		// ClampForever holds the last frame, so the door stays raised after the crossfade.
		bigDoorAni.wrapMode = WrapMode.ClampForever;
		bigDoorAni.CrossFade( bigDoorUp.name );
		bigDoorSource.PlayOneShot( bigDoorRise );
	}
}

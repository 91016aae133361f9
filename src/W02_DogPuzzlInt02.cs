/*
 * Lights the pillar the first time the switch reports on, by setting its emission and playing the
 * sound. Turning the switch off does not undo it.
 */
using UnityEngine;

public class W02_DogPuzzlInt02 : MonoBehaviour {
	[Header( "This Switch" )]
	public BaseSwitch thisSwitch;
	
	[Header( "Pillar" )]
	public Renderer pillarRnd;
	[Space]
	public AudioSource pillarSource;
	public AudioClip pillarOn;

	/// <summary>
	/// Public so W02_DogPuzzlIntMngr can wait for this and the other pillar before it enables
	/// coll03.
	/// </summary>
	[HideInInspector]
	public bool done;
	
	void OnEnable() {
		thisSwitch.OnActivation += ActivationPerformed;
	}
    
    void OnDisable() {
        thisSwitch.OnActivation -= ActivationPerformed;
    }
	
	private void ActivationPerformed () {
		if ( thisSwitch.isOnOff ) {
			if ( !done ) {
				done = true;
				pillarRnd.materials[0].SetColor( "_EmissionColor",Color.white );
				pillarRnd.materials[0].SetFloat( "_EmissionStrenght", 1.3f );
				pillarSource.PlayOneShot(pillarOn);
			}
		}
	}
}

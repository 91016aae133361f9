/*
 * Each hand plays its hit animation and sound and moves a piece into place the first time OnFocus
 * is called. A hand with checkOtherHand set watches its partner. Once both are done, it swaps the
 * old switch for the new one, enables the emitter object and tags the switch collider for
 * interaction.
 */
using UnityEngine;

public class W01P03_GenHand : MonoBehaviour {

    [Header("Hand Stuff")]
    public Animation handAni;
    public AnimationClip handHit;

    [Header("Hand Audio")]
    public AudioSource handSource;
    public AudioClip handHitSound;

    [Header("Piece Stuff")]
    public Animation pieceAni;
    public AnimationClip pieceInPlace;

    [Header("Other Hand")]
    public bool checkOtherHand;
    public W01P03_GenHand otherHand;
    public GameObject oldSwitch;
    public GameObject newSwitch;
    public GameObject switchCollider;
    public GameObject emitterEnabler;

    [HideInInspector] public bool done;
    bool checkDone;

	void Start () {
		
	}
	
	void Update () {
		// checkDone latches so the swap runs once; the swap is driven only by hands that have
		// checkOtherHand set.
		if( checkOtherHand && !checkDone ){
            if( done && otherHand.done ){
                checkDone = true;
                oldSwitch.SetActive(false);
                newSwitch.SetActive(true);
                emitterEnabler.SetActive(true);
                switchCollider.tag = "InteractObject";
            }
        }
	}

    public void OnFocus (){
        if( !done ){
            done = true;
            handAni.wrapMode = WrapMode.ClampForever;
            handAni.CrossFade( handHit.name );

            handSource.PlayOneShot(handHitSound);

            pieceAni.wrapMode = WrapMode.ClampForever;
            pieceAni.CrossFade( pieceInPlace.name );
        }
    }
}

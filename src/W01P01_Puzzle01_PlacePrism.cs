/*
 * Plays a prism-placing animation when interacted with. It shows the animated prism, plays the
 * hands clip and fades the prism loop sound up to 0.5 over half a second. Four seconds later, a
 * flag tells Update to play the placing sound. Another 1.492 s after that, the animation trigger
 * object is switched on.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

#pragma warning disable 649

public class W01P01_Puzzle01_PlacePrism : MonoBehaviour {
    public vp_FPInput playerInput;
    public GameObject animationTrigger;

    [Header ("Renders Stuff")]
    public Renderer animatedPrism_Rnd;
    [Header ("Aniamted Hands Stuff")]
    public Animation animatedHands_Ani;
    public AnimationClip animatedHands_Clip;
    [Header ("Audio Stuff")]
    public AudioSource placePrism_Source;
    public AudioClip placePrism_Clip;
    public AudioSource prismLoop_Source;
    bool _playOneShot;

    void Update () {
        // The flag is cleared before the sound plays, so each raise of the flag gives exactly one
        // play.
        if ( _playOneShot == true ) {
            _playOneShot = false;
            placePrism_Source.PlayOneShot ( placePrism_Clip );
        }        
    }

    public void Interact () {
        // The collider is switched off before the coroutine starts, so a second hit cannot start
        // another one.
        this.gameObject.GetComponent<Collider> ().enabled = false;
        StartCoroutine ( "Interact_Coroutine" );
    }

    System.Collections.IEnumerator Interact_Coroutine () {
        animatedPrism_Rnd.enabled = true;
        animatedHands_Ani.wrapMode = WrapMode.ClampForever;
        animatedHands_Ani.CrossFade ( animatedHands_Clip.name );
        prismLoop_Source.DOFade ( 0.5f, 0.5f );

        yield return new WaitForSeconds ( 4f );
        _playOneShot = true;
        yield return new WaitForSeconds ( 1.492f );
        animationTrigger.SetActive ( true );
    }
}

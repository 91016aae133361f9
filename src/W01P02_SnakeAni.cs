/*
 * Plays a snake encounter. When the player enters the trigger, the snake plays its appear
 * animation with a scream and rattle fades, then switches to a looping idle. FocusDone plays the
 * hit reaction, then starts the sequencer and hides the renderer. The trigger's collider is
 * disabled on entry, so the encounter starts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class W01P02_SnakeAni : MonoBehaviour {

    [Header("Snake Animation")]
    public Renderer snakeRnd;
    public Animation snakeAni;
    public AnimationClip snakeAppear;
    public AnimationClip snakeLoop;
    public AnimationClip snakeHit;

    [Space]
    [Header("Snake Audio")]
    public AudioSource snakeAudio;
    public AudioSource snakeAudioRattle;
    public AudioSource snakeAudioRattle02;

    [Space]
    public AudioClip snakeScream01;
    public AudioClip snakeScream02;

    [Space]
    [Header("Other")]
    public GameObject snakeColl;
    public WellFired.USSequencer sequence;
    public GameObject monologue;

    [Space]
    public float rattlesVolume = 0.5f;

	void Start () {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter (Collider col) {
        if( col.gameObject.tag == "Player" ){
            gameObject.GetComponent<Collider>().enabled = false;
            StartCoroutine("PlayAni_Coroutine");
        }
    }

    IEnumerator PlayAni_Coroutine (){
        snakeAni.wrapMode = WrapMode.Default;
        snakeAni.CrossFade( snakeAppear.name );

        snakeAudioRattle.DOFade( rattlesVolume , 0.3f);
        snakeAudioRattle02.DOFade( rattlesVolume , 0.3f);

        // The scream lands 1.5 s into the appear clip, and the next wait covers the rest of it;
        // with a 3 s clip, the loop starts at 3 s.
        yield return new WaitForSeconds(1.5f);
        snakeAudio.PlayOneShot(snakeScream01);

        snakeAudioRattle.DOFade( 0 , 0.15f);
        snakeAudioRattle02.DOFade( 0 , 0.15f);

        yield return new WaitForSeconds(snakeAppear.length - 1.5f);
        snakeAni.wrapMode = WrapMode.Loop;
        snakeAni.CrossFade( snakeLoop.name );
    }

    public void FocusDone (){
        snakeColl.SetActive(false);
        snakeAni.wrapMode = WrapMode.Default;
        snakeAni.CrossFade( snakeHit.name );
        snakeAudio.PlayOneShot(snakeScream02);

        snakeAudioRattle.DOFade( rattlesVolume , 0.3f);
        snakeAudioRattle02.DOFade( rattlesVolume , 0.3f);

        StartCoroutine("FocusDone_Coroutine");
    }

    IEnumerator FocusDone_Coroutine (){
        // From 1.16 s into the hit clip, the rattles fade over the rest of it (0.84 s for a 2 s
        // clip), so they reach silence as the sequence starts.
        yield return new WaitForSeconds(1.16f);
        
        snakeAudioRattle.DOFade( 0 , snakeHit.length - 1.16f );
        snakeAudioRattle02.DOFade( 0 , snakeHit.length - 1.16f );

        yield return new WaitForSeconds( snakeHit.length - 1.16f);
        sequence.Play();
        snakeRnd.enabled = false;
    }
}

/*
 * Runs a timed puzzle. Pulling the lever hides the four sigillo objects with particle bursts,
 * raises three pillars and starts a slow mechanism rewind with looping chain audio. If all three
 * Focus_Sigillo switches report done before the timer runs out, the last door opens; otherwise
 * RestorePuzzle reverses every step and calls Restore on the switches. Interact schedules
 * RestorePuzzle with Invoke and starts the activation coroutine. Update watches the switches, and
 * on success cancels the pending invoke, fades out the chains and opens the door. The restoring
 * flag stops Update from counting success while the reset runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class W01P02_MecLever : MonoBehaviour {

    [Header("Last Door")]
    public Animation doorAnim;
    public AnimationClip doorOpen;
    public GameObject triggerDoor;

    [Header("Lever Stuff")]
    public Animation leverAni;
    public AnimationClip leverActivate;
    public AnimationClip leverDeactivate;

    [Header("Lever Audio Stuff")]
    public AudioSource leverSource;
    public AudioClip leverUp;
    public AudioClip leverDown;

    [Header("Mec Stuff")]
    public Animation mecAni;
    public AnimationClip mecActivate;
    public AnimationClip mecDeactivate;
    [Space]
    public AudioSource mecChainSource01;
    public AudioSource mecChainSource02;
    [Space]
    public float mecChainVolume;
    
    [Space]
    [Header("Pillars Stuff")]
    public Animation pillar01Ani;
    public Animation pillar02Ani;
    public Animation pillar03Ani;

    [Space]
    public AudioSource pillar01Audio;
    public AudioSource pillar02Audio;
    public AudioSource pillar03Audio;
    
    [Space]
    public AnimationClip pillarActivate;
    public AnimationClip pillarDeactivate;

    [Space]
    public AudioClip pillarClipUp;
    public AudioClip pillarClipDown;

    [Space]
    [Header("Switch Stuff")]
    public Focus_Sigillo switch01;
    public Focus_Sigillo switch02;
    public Focus_Sigillo switch03;

    [Space]
    [Header("Sigilli Stuff")]
    public GameObject sigillo00;
    public AudioSource sigillo00Audio;
    public GameObject sigillo00_Particle;
    
    [Space]
    public GameObject sigillo01;
    public AudioSource sigillo01Audio;
    public GameObject sigillo01_Particle;

    [Space]
    public GameObject sigillo02;
    public AudioSource sigillo02Audio;
    public GameObject sigillo02_Particle;

    [Space]
    public GameObject sigillo03;
    public AudioSource sigillo03Audio;
    public GameObject sigillo03_Particle;
    
    [Space]
    public AudioClip sigilloAppear;
    public AudioClip sigilloDisappear;

    /// <summary>
    /// Latched once the door opens. Nothing in this class resets it, so the success branch runs
    /// once.
    /// </summary>
    bool allDone;
    bool restoring;
    /// <summary>
    /// True while the mechanism rewinds; Update reapplies mecChainVolume every frame while it is
    /// set.
    /// </summary>
    bool playLoop;

    /// <summary>
    /// Length in seconds of the mechanism rewind; the reset is scheduled 6.5 s later than this.
    /// </summary>
    public float resetAfter = 9;

	void Start () {
        
	}
	
	void Update () {
        if( !allDone && !restoring && switch01.done && switch02.done && switch03.done ){
            allDone = true;

            if( playLoop ){
                playLoop = false;
                // Each chain source fades over 0.3 s and is stopped only once it reaches silence.
                mecChainSource01.DOFade( 0 , 0.3f ).OnComplete(() => {  mecChainSource01.Stop(); });
                mecChainSource02.DOFade( 0 , 0.3f ).OnComplete(() => {  mecChainSource02.Stop(); });
            }
            
            // Cancels the pending RestorePuzzle so a solved puzzle isn't reset.
            CancelInvoke();
            doorAnim.wrapMode = WrapMode.Default;
            doorAnim.CrossFade( doorOpen.name );
            triggerDoor.SetActive(true);
        }

        if( playLoop ){
            // Forced every frame while looping. RestorePuzzle_Coroutine clears playLoop before
            // zeroing the volume, so this doesn't overwrite the zero.
            mecChainSource01.volume = mecChainVolume;
            mecChainSource02.volume = mecChainVolume;
        }
	}

    public void Interact (){
        // With resetAfter 9 the reset fires at 15.5 s. The activation steps take 6.1 s (2 + 2 + 1
        // + 1 + 0.1) before the rewind starts, and the rewind takes 9 s, leaving 0.4 s of margin.
        Invoke( "RestorePuzzle" , resetAfter + 6.5f );
        StartCoroutine("Interact_Coroutine");
    }

    void RestorePuzzle (){
        // Clears any other pending invokes on this component before the reset starts.
        CancelInvoke();
        StartCoroutine("RestorePuzzle_Coroutine");
    }

    IEnumerator Interact_Coroutine (){
        gameObject.tag = "Untagged";
        leverAni.wrapMode = WrapMode.Default;
        leverAni.CrossFade( leverActivate.name );
        leverSource.PlayOneShot(leverDown);

        yield return new WaitForSeconds(2.0f);

        mecAni.wrapMode = WrapMode.Default;
        mecAni.CrossFade( mecActivate.name  );
        sigillo00.SetActive(false);
        sigillo00_Particle.SetActive(true);
        sigillo00Audio.PlayOneShot(sigilloDisappear);
        yield return new WaitForSeconds(2);

        pillar01Ani.wrapMode = WrapMode.Default;
        pillar01Ani.CrossFade( pillarActivate.name );
        pillar01Audio.PlayOneShot(pillarClipUp);
        sigillo01.SetActive(false);
        sigillo01_Particle.SetActive(true);
        sigillo01Audio.PlayOneShot(sigilloDisappear);
        yield return new WaitForSeconds(1);

        pillar02Ani.wrapMode = WrapMode.Default;
        pillar02Ani.CrossFade( pillarActivate.name );
        pillar02Audio.PlayOneShot(pillarClipUp);
        sigillo02.SetActive(false);
        sigillo02_Particle.SetActive(true);
        sigillo02Audio.PlayOneShot(sigilloDisappear);
        yield return new WaitForSeconds(1);

        pillar03Ani.wrapMode = WrapMode.Default;
        pillar03Ani.CrossFade( pillarActivate.name );
        pillar03Audio.PlayOneShot(pillarClipUp);
        sigillo03.SetActive(false);
        sigillo03_Particle.SetActive(true);
        sigillo03Audio.PlayOneShot(sigilloDisappear);

        yield return new WaitForSeconds(0.1f);

        mecAni.wrapMode = WrapMode.Default;
        // Speed scales the clip to last resetAfter seconds; a 3 s clip with resetAfter 9 plays at
        // one third speed.
        mecAni[mecDeactivate.name].speed = mecDeactivate.length / resetAfter;
        mecAni.CrossFade( mecDeactivate.name );

        playLoop = true;

        yield return new WaitForSeconds(0.4f);
        sigillo00_Particle.SetActive(false);
        sigillo01_Particle.SetActive(false);
        sigillo02_Particle.SetActive(false);
        sigillo03_Particle.SetActive(false);

        StopCoroutine("Interact_Coroutine");
    }

    IEnumerator RestorePuzzle_Coroutine (){
        // Set first so Update can't open the door while the pillars drop. It is cleared in the
        // same frame as the switch restores, so Update runs no check in between.
        restoring = true;
        playLoop = false;
        mecChainSource01.volume = 0;
        mecChainSource02.volume = 0;

        // Reverses the activation order: pillar 3, then 2, then 1, then the lever and sigillo00.
        pillar03Ani.wrapMode = WrapMode.Default;
        pillar03Ani.CrossFade( pillarDeactivate.name );
        pillar03Audio.PlayOneShot(pillarClipDown);
        sigillo03.SetActive(true);
        sigillo03_Particle.SetActive(true);
        sigillo03Audio.PlayOneShot(sigilloAppear);
        yield return new WaitForSeconds(1);

        pillar02Ani.wrapMode = WrapMode.Default;
        pillar02Ani.CrossFade( pillarDeactivate.name );
        pillar02Audio.PlayOneShot(pillarClipDown);
        sigillo02.SetActive(true);
        sigillo02_Particle.SetActive(true);
        sigillo02Audio.PlayOneShot(sigilloAppear);
        yield return new WaitForSeconds(1);

        pillar01Ani.wrapMode = WrapMode.Default;
        pillar01Ani.CrossFade( pillarDeactivate.name );
        pillar01Audio.PlayOneShot(pillarClipDown);
        sigillo01.SetActive(true);
        sigillo01_Particle.SetActive(true);
        sigillo01Audio.PlayOneShot(sigilloAppear);
        yield return new WaitForSeconds(2);
        
        leverAni.wrapMode = WrapMode.Default;
        leverAni.CrossFade( leverDeactivate.name );
        leverSource.PlayOneShot(leverUp);
        sigillo00.SetActive(true);
        sigillo00_Particle.SetActive(true);
        sigillo00Audio.PlayOneShot(sigilloAppear);
        yield return new WaitForSeconds(leverDeactivate.length);

        // Re-tagging makes the lever usable again for another attempt.
        gameObject.tag = "InteractObject";
        restoring = false;
        switch01.Restore();
        switch02.Restore();
        switch03.Restore();
        

        yield return new WaitForSeconds(0.4f);
        sigillo00_Particle.SetActive(false);
        sigillo01_Particle.SetActive(false);
        sigillo02_Particle.SetActive(false);
        sigillo03_Particle.SetActive(false);

        StopCoroutine("RestorePuzzle_Coroutine");
    }
}

/*
 * Drives focus switches that count their activations on one root switch, the one with no
 * fatherSwitch. OnFocus locks a switch, pauses its parent animation, plays the done clip and
 * activation sound, lights its emission, and adds one to numAct on the root. Once the root's count
 * reaches three, Update moves three bullseyes to the start height in a staggered order and plays
 * their appear sounds. Two seconds later, PlayBackgroundFall shows the platform and its particles
 * and fades the bullseye sources out. Interact_StopFocus resets an unlocked switch's animation,
 * fades its sound and turns its emission black.
 */
using UnityEngine;
using DG.Tweening;
using WellFired;

#pragma warning disable 649

public class W01P01_Playg_FocusSwitch : MonoBehaviour {
    public float chargingTime;
    public SkinnedMeshRenderer switchRnd;
    public W01P01_Playg_FocusSwitch fatherSwitch;

    [Header ("Switch Ani")]
    public Animation switchAni;

    public AnimationClip switch_Start;
    public AnimationClip switch_Charge;
    public AnimationClip switch_Done;

    [Header ("Switch Parent Stuff")]
    public Animation switchParent_Ani;

    public AnimationClip switchParent_CurrAni;

    [Header ("Switch Audio")]
    public AudioSource focusSwitch_Source;

    public AudioClip focusSwitch_charge;
    public AudioClip focusSwitch_activate;

    [Header ("Bullseye Transforms")]
    public Transform bullseye_01_Trans;

    public Transform bullseye_02_Trans;
    public Transform bullseye_03_Trans;

    [Header ("Bullseye Startpos Y")]
    public float bullseye_Startpos;

    [Header ("Background Sequence")]
    public GameObject platformObj;

    public GameObject platformObjParticle;

    [Header ("Parent Source")]
    public AudioSource self_AudioSource;

    public AudioSource bullseye_02_source;
    public AudioSource bullseye_03_source;
    public AudioClip bullseye_appear;

    float chargingSwitch;
    float sourceVolume;
    bool lockedSwitch;
    bool done;
    [HideInInspector] public int numAct;

    void Start () {
        numAct = 0;
        done = false;
        // The inspector volume is kept so that OnFocus can restore it after Interact_StopFocus has
        // faded the source out.
        sourceVolume = focusSwitch_Source.volume;
    }

    void Update () {
        // Only the root switch acts on the count, and done makes this block run once. For example,
        // three switches each adding one bring numAct to 3, and the block fires on the next frame.
        if ( ( fatherSwitch == null ) && ( numAct >= 3) && ( done == false) ) {
            done = true;

            // The bullseyes' own animations are stopped first so they do not fight the position
            // tweens.
            bullseye_01_Trans.gameObject.GetComponent<Animation> ().Stop ();
            bullseye_02_Trans.gameObject.GetComponent<Animation> ().Stop ();
            bullseye_03_Trans.gameObject.GetComponent<Animation> ().Stop ();

            // The delays are 0, 0.3 and 0.6 s and each move lasts two seconds, so the last one
            // ends 2.6 s after this frame.
            bullseye_01_Trans.DOMoveY ( bullseye_Startpos, 2f );
            bullseye_02_Trans.DOMoveY ( bullseye_Startpos, 2f ).SetDelay ( 0.3f );
            bullseye_03_Trans.DOMoveY ( bullseye_Startpos, 2f ).SetDelay ( 0.6f );

            self_AudioSource.PlayOneShot ( bullseye_appear );
            bullseye_02_source.PlayOneShot ( bullseye_appear );
            bullseye_03_source.PlayOneShot ( bullseye_appear );

            // The background fall starts when the first move has ended, while the other two are
            // still finishing.
            Invoke ( "PlayBackgroundFall", 2f );
        }
    }

    public void OnFocus () {
        // lockedSwitch makes each switch count only once. Once it is set, later focus and
        // stop-focus calls do nothing.
        if ( lockedSwitch == false ) {
            lockedSwitch = true;
            // Setting the speed to 0 freezes the parent's current clip in place rather than
            // stopping it.
            switchParent_Ani[switchParent_CurrAni.name].speed = 0;
            self_AudioSource.Stop ();
            self_AudioSource.loop = false;
            if ( fatherSwitch == null ) {
                // The root counts on its own numAct, and every child counts on the root's.
                numAct++;
            } else {
                fatherSwitch.numAct++;
            }
            switchAni.wrapMode = WrapMode.ClampForever;
            switchAni.CrossFade ( switch_Done.name );
            focusSwitch_Source.Stop ();
            focusSwitch_Source.loop = false;
            // A fade-out from an earlier stop is undone, so the activation is heard.
            focusSwitch_Source.DOKill ();
            focusSwitch_Source.volume = sourceVolume;
            focusSwitch_Source.PlayOneShot ( focusSwitch_activate );
            switchRnd.material.EnableKeyword ( "_EMISSION" );
            // White scaled by 1.7 gives an HDR emission brighter than 1 for the lit state.
            switchRnd.material.SetColor ( "_EmissionColor", Color.white * 1.7f );
            this.gameObject.tag = "Untagged";
        }
    }

    public void Interact_StopFocus () {
        if ( lockedSwitch == false ) {
            lockedSwitch = false;
            chargingSwitch = 0f;
            switchAni.wrapMode = WrapMode.Default;
            switchAni.CrossFade ( switch_Start.name );
            // The charge sound fades over one second instead of stopping. OnFocus later kills this
            // tween and restores the volume.
            focusSwitch_Source.DOFade ( 0f, 1f );
            switchRnd.material.EnableKeyword ( "_EMISSION" );
            switchRnd.material.SetColor ( "_EmissionColor", Color.black );
        }
    }

    private void PlayBackgroundFall () {
        platformObj.SetActive ( true );
        platformObjParticle.SetActive ( true );
        self_AudioSource.DOFade ( 0f, 0.3f );
        bullseye_02_source.DOFade ( 0f, 0.3f );
        bullseye_03_source.DOFade ( 0f, 0.3f );
    }
}

/*
 * Turns on a switch that raises three bullseyes and sets them moving. The coroutine plays the
 * switch animation and sound and lights its emission. It then starts each bullseye's rise with an
 * appear sound, staggered 0.1 s and 0.05 s apart. Two seconds after the third rise, all three
 * switch to looping move clips, and each source changes from one-shot sounds to a looping clip.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 649

public class W01P01_Playg_Int02 : MonoBehaviour {
    [Header ("Actuator")]
    public W01_ActuatorManager actuatorComp;

    [Header ("Switch")]
    public Animation thisSwitch;

    public Renderer thisSwitch_Rnd;

    [Header ("Switch Animations")]
    public AnimationClip switchOn;

    public AnimationClip switchOff;

    [Header ("Switch Audios")]
    public AudioSource this_AudioSource;

    public AudioClip audio_switchOn;
    public AudioClip audio_switchOff;

    [Header ("Switch Materials")]
    public Material emission_On;

    public Material emission_Off;

    [Header ("Bullseyes")]
    public Animation bullseye_01;

    public Animation bullseye_02;
    public Animation bullseye_03;

    [Header ("Bullseyes Animations")]
    public AnimationClip bullseye_01_GoUp;

    public AnimationClip bullseye_01_Move;
    public AnimationClip bullseye_02_GoUp;
    public AnimationClip bullseye_02_Move;
    public AnimationClip bullseye_03_GoUp;
    public AnimationClip bullseye_03_Move;

    [Header ("Bullseyes Parent Audio")]
    public AudioSource bullseye_01_source;

    public AudioSource bullseye_02_source;
    public AudioSource bullseye_03_source;

    public AudioClip bullseye_appear;
    public AudioClip bullseye_loop;

    [HideInInspector] public bool isOnOff;

    void Start () {

    }

    void Update () {

    }

    public void Interact () {
        StartCoroutine ( "Coroutine_Interact" );
    }

    IEnumerator Coroutine_Interact () {
        this.gameObject.tag = "Untagged";

        thisSwitch.wrapMode = WrapMode.Default;
        thisSwitch.Play ( switchOn.name );
        this_AudioSource.PlayOneShot ( audio_switchOn );

        thisSwitch_Rnd.material.SetColor ( "_EmissionColor", Color.white );
        thisSwitch_Rnd.material.SetFloat ( "_EmissionStrenght", 0.9f );

        // The rises use the default wrap mode; looping is applied only when the move clips take
        // over.
        bullseye_01.wrapMode = WrapMode.Default;
        bullseye_02.wrapMode = WrapMode.Default;
        bullseye_03.wrapMode = WrapMode.Default;

        bullseye_01.CrossFade ( bullseye_01_GoUp.name );
        bullseye_01_source.PlayOneShot ( bullseye_appear );

        // The three rises start at 0, 0.1 and 0.15 s after the switch is pressed.
        yield return new WaitForSeconds ( 0.1f );

        bullseye_02.CrossFade ( bullseye_02_GoUp.name );
        bullseye_02_source.PlayOneShot ( bullseye_appear );

        yield return new WaitForSeconds ( 0.05f );

        bullseye_03.CrossFade ( bullseye_03_GoUp.name );
        bullseye_03_source.PlayOneShot ( bullseye_appear );

        // The move clips therefore begin 2.15 s after the first rise started.
        yield return new WaitForSeconds ( 2.0f );

        // Loop wrap mode keeps the move clips repeating.
        bullseye_01.wrapMode = WrapMode.Loop;
        bullseye_02.wrapMode = WrapMode.Loop;
        bullseye_03.wrapMode = WrapMode.Loop;

        bullseye_01.CrossFade ( bullseye_01_Move.name );
        bullseye_02.CrossFade ( bullseye_02_Move.name );
        bullseye_03.CrossFade ( bullseye_03_Move.name );

        // loop and clip are set on each source before Play, because Play uses the source's own
        // clip and loop settings, unlike PlayOneShot.
        bullseye_01_source.loop = true;
        bullseye_02_source.loop = true;
        bullseye_03_source.loop = true;

        bullseye_01_source.clip = bullseye_loop;
        bullseye_02_source.clip = bullseye_loop;
        bullseye_03_source.clip = bullseye_loop;

        bullseye_01_source.Play ();
        bullseye_02_source.Play ();
        bullseye_03_source.Play ();
    }
}

/*
 * Turns on a playground switch when interacted with. It plays the switch animation and sound,
 * lights the emission of the switch, the wheel and two trees, turns on three lights and rotates
 * the wheel. When the rotation clip has run, plus 0.1 s, the animated wheel object is swapped for
 * its finished counterpart. Start darkens the trees' second material so that they begin unlit.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 649

public class W01P01_Playg_Int01 : MonoBehaviour {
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

    [Header ("Wheel")]
    public GameObject wheel_Before;

    public GameObject wheel_After;
    public Renderer wheel_AfterRnd;
    public AudioSource wheel_Source;
    public AudioClip wheel_AudioClip;
    public Animation wheel_Before_Ani;
    [Header ("Wheel Ani")]
    public AnimationClip wheel_Rotate;

    [Header ("Other Rnd")]
    public Renderer wheel_Rnd;

    public Renderer tree01_Rnd;
    public Renderer tree02_Rnd;

    [Header ("Lights Stuff")]
    public GameObject light_01;

    public GameObject light_02;
    public GameObject light_03;

    [HideInInspector] public bool isOnOff;

    void Start () {
        // Index 1 is each tree's second material slot. The property names must match the shader's
        // spelling exactly, or the set has no effect.
        tree01_Rnd.materials[1].SetColor ( "_EmissionColor", Color.black );
        tree01_Rnd.materials[1].SetFloat ( "_EmissionStrenght", 0f );
        tree02_Rnd.materials[1].SetColor ( "_EmissionColor", Color.black );
        tree02_Rnd.materials[1].SetFloat ( "_EmissionStrenght", 0f );
    }

    public void Interact () {
        StartCoroutine ( "Coroutine_Interact" );
    }

    private System.Collections.IEnumerator Coroutine_Interact () {
        this.gameObject.tag = "Untagged";

        thisSwitch.wrapMode = WrapMode.Default;
        thisSwitch.Play ( switchOn.name );
        this_AudioSource.PlayOneShot ( audio_switchOn );

        // Emission strength is 0.9 for the switch and 1.7 for the wheel and the trees.
        thisSwitch_Rnd.material.SetColor ( "_EmissionColor", Color.white );
        thisSwitch_Rnd.material.SetFloat ( "_EmissionStrenght", 0.9f );

        wheel_Rnd.material.SetColor ( "_EmissionColor", Color.white );
        wheel_Rnd.material.SetFloat ( "_EmissionStrenght", 1.7f );
        wheel_AfterRnd.material.SetColor ( "_EmissionColor", Color.white );
        wheel_AfterRnd.material.SetFloat ( "_EmissionStrenght", 1.7f );
        tree01_Rnd.materials[1].SetColor ( "_EmissionColor", Color.white );
        tree01_Rnd.materials[1].SetFloat ( "_EmissionStrenght", 1.7f );
        tree02_Rnd.materials[1].SetColor ( "_EmissionColor", Color.white );
        tree02_Rnd.materials[1].SetFloat ( "_EmissionStrenght", 1.7f );

        light_01.SetActive ( true );
        light_02.SetActive ( true );
        light_03.SetActive ( true );

        // ClampForever holds the wheel on the last frame of its rotation until the swap below.
        wheel_Before_Ani.wrapMode = WrapMode.ClampForever;
        wheel_Before_Ani.CrossFade ( wheel_Rotate.name );
        wheel_Source.PlayOneShot ( wheel_AudioClip );

        // The wait is the clip length plus 0.1 s; for example, a 2 s rotation gives a 2.1 s wait.
        yield return new WaitForSeconds ( wheel_Rotate.length + 0.1f );

        // Once this swap runs, the static finished wheel is shown in place of the animated one.
        wheel_Before.SetActive ( false );
        wheel_After.SetActive ( true );
    }
}

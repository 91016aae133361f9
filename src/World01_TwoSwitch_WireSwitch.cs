/*
 * Second switch of the two-switch puzzle. Interact plays the actuator sequence and then flips
 * isOnOff. Switching on lights the switch and raises the manager's static switchActivated count;
 * switching off darkens it and lowers the count. RemoteSwitchOff lets the light switch turn this
 * one off directly, without the actuator and its delay, while still keeping the count in step.
 * Once the manager reports isDone, Update untags the switch and removes its highlight, once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class World01_TwoSwitch_WireSwitch : MonoBehaviour
{
    [Header("Actuator")]
    public Animation aniActuator; public AnimationClip actuatorClip;
    public GameObject actuatorParticle;
    public AudioSource actuatorAudioSource; public AudioClip actuatorAudioClip;

    [Header("This Switch")]
    public Animation thisSwitch;
    public Renderer thisSwitch_Rnd;
    
    [Header("Switch Animations")]
    public AnimationClip switchOn;  public AnimationClip switchOff;

    [Header("Switch Audios")]
    public AudioSource this_AudioSource;
    public AudioClip audio_switchOn; public AudioClip audio_switchOff;

    [Header("Common Materials")]
    public Material emission_On;
    public Material emission_Off;

    [HideInInspector]
    public bool isOnOff;
    bool done;

    private void Start()
    {
        
    }
    private void Update()
    {
        if (World01_TwoSwitch_Manager.isDone && !done)
        {
            done = true;
            this.gameObject.tag = "Untagged";
            if (GetComponent<InteractObjectHighlighter>() != null)
                GetComponent<InteractObjectHighlighter>().DestroyHighlight();
        }
    }
    #region Button on and off
    public void Interact()
    {
        StartCoroutine("PlayActuator");
    }
    public void RemoteSwitchOff()
    {
        // Lowers the count without checking the state, so it should only be called while isOnOff
        // is true, which the light switch checks before calling.
        isOnOff = false;
        // DONE. UNLIT SWITCH.
        Material[] thisSwitchMats = thisSwitch_Rnd.materials;
        thisSwitchMats[0] = emission_Off;
        thisSwitch_Rnd.materials = thisSwitchMats;

        // PLAY SWITCH-OFF ANIMATION.
        thisSwitch.wrapMode = WrapMode.Default;
        thisSwitch.Play(switchOff.name);
        this_AudioSource.PlayOneShot(audio_switchOff);
        World01_TwoSwitch_Manager.switchActivated--;
    }
    IEnumerator PlayActuator()
    {
        // PLAY 'ACTUATOR' ANIMATION AND PARTICLE EFFECT.
        aniActuator.wrapMode = WrapMode.Default;
        aniActuator.CrossFade(actuatorClip.name);
        yield return new WaitForSeconds(0.8f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN AND START PARTICLE EFFECT.
        actuatorParticle.SetActive(true);
        actuatorParticle.GetComponent<ParticleSystem>().Play();
        actuatorAudioSource.PlayOneShot(actuatorAudioClip);

        yield return new WaitForSeconds(0.2f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN.
        // Flipped only after the full 1-second actuator sequence.
        isOnOff = !isOnOff;
        if (isOnOff == false)   // OFF...
        {
            // DONE. UNLIT SWITCH.
            Material[] thisSwitchMats = thisSwitch_Rnd.materials;
            thisSwitchMats[0] = emission_Off;
            thisSwitch_Rnd.materials = thisSwitchMats;

            // PLAY SWITCH-OFF ANIMATION.
            thisSwitch.wrapMode = WrapMode.Default;
            thisSwitch.Play(switchOff.name);
            this_AudioSource.PlayOneShot(audio_switchOff);
            // Each switch-off lowers the shared count and each switch-on raises it. The manager
            // completes the puzzle when the count reads 2.
            World01_TwoSwitch_Manager.switchActivated--;
        }
        else    // ON...
        {
            // LIT SWITCH.
            thisSwitch.wrapMode = WrapMode.Default;
            thisSwitch.Play(switchOn.name);
            this_AudioSource.PlayOneShot(audio_switchOn);

            Material[] thisSwitchMats = thisSwitch_Rnd.materials;
            thisSwitchMats[0] = emission_On;
            thisSwitch_Rnd.materials = thisSwitchMats;
            World01_TwoSwitch_Manager.switchActivated++;
        }
    }
    #endregion
}

/*
 * One switch of the two-switch puzzle. Each Interact plays the actuator sequence and then flips
 * isOnOff. Switching it off darkens the switch, lights the old spotlight and stretches the
 * blocking wire with its collider enabled. Switching it on lights the switch, turns the wire
 * switch off if that switch is on, darkens the spotlight and retracts the wire with its collider
 * disabled. Once the manager's static isDone is set, Update untags the switch and removes its
 * highlight, once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class World01_TwoSwitch_LightSwitch : MonoBehaviour
{
    [Header("Actuator")]
    public Animation aniActuator; public AnimationClip actuatorClip;
    public GameObject actuatorParticle;
    public AudioSource actuatorAudioSource; public AudioClip actuatorAudioClip;

    [Header("This Switch")]
    public Animation thisSwitch;
    public Renderer thisSwitch_Rnd;

    [Header("Other Switch")]
    public World01_TwoSwitch_WireSwitch otherSwitch;
    
    [Header("Switch Animations")]
    public AnimationClip switchOn;  public AnimationClip switchOff;

    [Header("Switch Audios")]
    public AudioSource this_AudioSource;
    public AudioClip audio_switchOn; public AudioClip audio_switchOff;

    [Header("Blocking Wire")]
    public Animation blockingWire;
    public AnimationClip stretch; public AnimationClip unStretch;
    public Collider blockingWire_Coll;
    public AudioSource blockingWire_AudioSource;
    public AudioClip blockingWire_On; public AudioClip blockingWire_Off;

    [Header("Old Spotlight")]
    public Renderer oldSpotlight_Rnd;
    public GameObject oldSpotlight_Light;

    [Header("Common Materials")]
    public Material emission_On;
    public Material emission_Off;

    /// <summary>
    /// Starts false, so the first Interact turns this switch on.
    /// </summary>
    bool isOnOff;
    /// <summary>
    /// Makes the puzzle-done cleanup in Update run only once.
    /// </summary>
    bool done;

    private void Start()
    {
        
    }
    private void Update()
    {
        // The manager's static flag is checked every frame. Untagging the object stops further
        // interaction.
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
        // Each call starts its own run, so two quick presses toggle the switch twice.
        StartCoroutine("ToggleSwitch");
    }
    IEnumerator ToggleSwitch()
    {
        // PLAY 'ACTUATOR' ANIMATION AND PARTICLE EFFECT.
        aniActuator.wrapMode = WrapMode.Default;
        aniActuator.CrossFade(actuatorClip.name);
        yield return new WaitForSeconds(0.8f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN AND START PARTICLE EFFECT.
        actuatorParticle.SetActive(true);
        actuatorParticle.GetComponent<ParticleSystem>().Play();
        actuatorAudioSource.PlayOneShot(actuatorAudioClip);


        // Flipped after the actuator delay but before the 0.2-second wait; the branch below reads
        // the new state.
        isOnOff = !isOnOff;

        yield return new WaitForSeconds(0.2f);  // WAIT FOR 'ACTUATOR' TO SLIDE IN.
        if (isOnOff == false)   // OFF...
        {
            // DONE. UNLIT SWITCH.
            Material[] thisSwitchMats = thisSwitch_Rnd.materials;
            // Renderer.materials returns a copy, so the edited array is assigned back.
            thisSwitchMats[0] = emission_Off;
            thisSwitch_Rnd.materials = thisSwitchMats;

            // PLAY SWITCH-OFF ANIMATION.
            thisSwitch.wrapMode = WrapMode.Default;
            thisSwitch.Play(switchOff.name);
            this_AudioSource.PlayOneShot(audio_switchOff);
            // The spotlight change waits until the switch-off clip has finished.
            yield return new WaitForSeconds(switchOff.length);  // WAIT FOR ABOVE ANIMATION TO COMPLETE
            
            // UPDATE OLD SPOTLIGHT MATERIAL.
            Material[] spotlightMats = oldSpotlight_Rnd.materials;
            spotlightMats[0] = emission_On;
            oldSpotlight_Rnd.materials = spotlightMats;
            oldSpotlight_Light.SetActive(true);

            yield return new WaitForSeconds(0.8f);  // WAIT A BIT.
            // PLAY 'BLOCKING WIRE' STRETCH OUT ANIMATION.
            blockingWire.wrapMode = WrapMode.ClampForever;
            // ClampForever holds the last frame, which keeps the wire stretched while its collider
            // blocks the way.
            blockingWire.CrossFade(stretch.name);
            blockingWire_Coll.enabled = true;
            blockingWire_AudioSource.PlayOneShot(blockingWire_On);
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

            yield return new WaitForSeconds(switchOn.length);
            // Turning this switch on forces the wire switch off, which also lowers the manager's
            // switchActivated count.
            if (otherSwitch.isOnOff)
                otherSwitch.RemoteSwitchOff();
            
            // UPDATE OLD SPOTLIGHT MATERIAL.
            Material[] spotlightMats = oldSpotlight_Rnd.materials;
            spotlightMats[0] = emission_Off;
            oldSpotlight_Rnd.materials = spotlightMats;
            oldSpotlight_Light.SetActive(false);

            yield return new WaitForSeconds(0.8f);  // WAIT A BIT.
            // PLAY 'BLOCKING WIRE' WRAP IN ANIMATION.
            blockingWire.wrapMode = WrapMode.ClampForever;
            blockingWire.CrossFade(unStretch.name);
            // With its collider disabled, the retracted wire no longer blocks the way.
            blockingWire_Coll.enabled = false;
            blockingWire_AudioSource.PlayOneShot(blockingWire_Off);
        }
    }
    #endregion
}

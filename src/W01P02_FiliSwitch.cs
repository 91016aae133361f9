/*
 * Drives one switch in a linked group that opens a wire gate and a blocking door. Interact runs a
 * coroutine that toggles this switch's animation, sound and emission. On the main switch it also
 * toggles the wire collider. After switching on, the main switch either opens the door, when both
 * referenced switches are on, or opens the wire and turns the wire switch off. The tag is cleared
 * for the whole run and set back to InteractObject at the end, so the switch can't be used
 * mid-animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W01P02_FiliSwitch : MonoBehaviour {

    [Header("Actuator")]
    public W01_ActuatorManager actuatorComp;

    [Header("Switch")]
    public Animation thisSwitch;
    public Renderer thisSwitch_Rnd;
    [Header("Switch Animations")]
    public AnimationClip switchOn;
    public AnimationClip switchOff;
    [Header("Switch Audios")]
    public AudioSource this_AudioSource;
    public AudioClip audio_switchOn;
    public AudioClip audio_switchOff;

    [Header("Main Switch Settings")]
    public bool isMain;

    [Header("Wire Animation")]
    public Animation wireAni;
    public AnimationClip wireOpen;
    public AnimationClip wireClose;
    public Collider wireColl;

    [Header("Wire Audio")]
    public AudioSource wireSource;
    public AudioClip wireOpenSound;
    public AudioClip wireCloseSound;
    
    [Header("Other Switch")]
    public W01P02_FiliSwitch wireSwitch;
    public W01P02_FiliSwitch thirdSwitch;

    [Header("Blocking Door")]
    public Animation blockingDoorAni;
    public AnimationClip blockingDoorOpen;
    
    [Header("Blocking Door Audio")]
    public AudioSource doorSource;
    public AudioClip doorOpenSound;
    
    /// <summary>
    /// Read by the main switch. It becomes true only after the on animation has finished, but
    /// SwitchOff clears it at once.
    /// </summary>
    [HideInInspector] public bool isOnOff;

	void Start () {
		
	}
	
	void Update () {
		
	}

    public void Interact (){
        StartCoroutine("Coroutine_Interact");
    }

    IEnumerator Coroutine_Interact (){
        gameObject.tag = "Untagged";

        if(isMain){
            // Flipped on every use of the main switch, whether it is turning on or off.
            wireColl.enabled = !wireColl.enabled;
        }

        if(!isOnOff){
            SwitchOn();
            // The extra 0.2 seconds lets the clip finish before any state is read; a 1 s clip
            // waits 1.2 s.
            yield return new WaitForSeconds( switchOn.length + 0.2f);

            if(isMain){

                // Both other switches are on. They are locked by untagging them, the wire opens,
                // and the door opens after the wire clip plus 0.2 s.
                if( wireSwitch.isOnOff && thirdSwitch.isOnOff ){
                    wireSwitch.gameObject.tag = "Untagged";
                    thirdSwitch.gameObject.tag = "Untagged";

                    wireAni.wrapMode = WrapMode.ClampForever;
                    wireAni.CrossFade(wireOpen.name);
                    wireColl.enabled = false;
                    
                    if( wireSource != null ){
                        wireSource.PlayOneShot(wireOpenSound);
                    }
                    
                    yield return new WaitForSeconds( wireOpen.length + 0.2f);

                    blockingDoorAni.wrapMode = WrapMode.Default;
                    blockingDoorAni.CrossFade(blockingDoorOpen.name);

                    if(doorSource){
                        doorSource.PlayOneShot(doorOpenSound);
                    }
                }else{
                    OpenWire();
                }
            }

            isOnOff = true;

            // If both other switches are still on at this point, the door path has run and the
            // main switch stays untagged.
            if(isMain){
                if(!wireSwitch.isOnOff || !thirdSwitch.isOnOff){
                    gameObject.tag = "InteractObject";
                }
            }else{
                gameObject.tag = "InteractObject";
            }

            StopCoroutine("Coroutine_Interact");
        }else{
            SwitchOff();
            yield return new WaitForSeconds( switchOff.length + 0.2f);

            if(isMain){
                CloseWire();
            }
            
            gameObject.tag = "InteractObject";
            StopCoroutine("Coroutine_Interact");
        }
    }

    public void SwitchOn (){
        thisSwitch.wrapMode = WrapMode.Default;
        thisSwitch.Play( switchOn.name );

        this_AudioSource.PlayOneShot(audio_switchOn);
        // Accessing material gives this renderer its own material instance, so other objects
        // sharing the material don't light up.
        thisSwitch_Rnd.material.SetColor( "_EmissionColor" , Color.white );
        thisSwitch_Rnd.material.SetFloat( "_EmissionStrenght" , 1.3f );
    }

    public void SwitchOff (){
        isOnOff = false;
        thisSwitch.wrapMode = WrapMode.Default;
        thisSwitch.Play( switchOff.name );

        this_AudioSource.PlayOneShot(audio_switchOff);
        thisSwitch_Rnd.material.SetColor( "_EmissionColor" , Color.black );
        thisSwitch_Rnd.material.SetFloat( "_EmissionStrenght" , 0 );
    }

    /// <summary>
    /// Turns the wire switch off if it is on, so it must be switched on again before the door
    /// condition can hold.
    /// </summary>
    void OpenWire (){
        if(wireSwitch.isOnOff){
            wireSwitch.SwitchOff();
        }

        wireAni.wrapMode = WrapMode.ClampForever;
        wireAni.CrossFade(wireOpen.name);

        if( wireSource != null ){
            wireSource.PlayOneShot(wireOpenSound);
        }
    }

    void CloseWire (){
        wireAni.wrapMode = WrapMode.ClampForever;
        wireAni.CrossFade(wireClose.name);
        
        if( wireSource != null ){
            wireSource.PlayOneShot(wireCloseSound);
        }
    }
}

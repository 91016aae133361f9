/*
 * Handles the house door. It starts untagged, and ReceiveMessage makes it interactable and turns
 * off the room objects and the door collider. Interact moves the scene from the house to the
 * outside: it re-enables jumping and running through the static GameManager flags, fades the world
 * audio up and the house audio and light down, and disables each faded source and the light when
 * its tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class W01P03_ClosingDoor : MonoBehaviour {

    [Header("Eveline Stuff")]
    public Light light_House;
    public Light light_Outside;

    [Header("Eveline Stuff")]
    public Animation evelineAnim;
    public AnimationClip evelineClip;

    [Header("Audio To Switch")]
    public AudioSource worldSource01;
    public AudioSource worldSource02;
    public AudioSource worldSource03;
    public AudioSource houseSource01;
    public AudioSource houseSource02;

    [Header("Object To Switch")]
    public GameObject roomObj;
    public GameObject roomObj_Eveline;
    public GameObject doorCollider;
    public GameObject wardrobe;
    public GameObject wall03;
    public GameObject houseLight;

    [Header("Animation Stuff")]
    public Animation doorAni;
    public AnimationClip openDoorClip;
    public AnimationClip closeDoorClip;

    [Header("Door Open Stuff")]
    public GameObject openDoorSequence;

	void Start () {
        gameObject.tag = "Untagged";
	}

    public void ReceiveMessage (){
        gameObject.tag = "InteractObject";
        roomObj.SetActive(false);
        roomObj_Eveline.SetActive(false);
        doorCollider.SetActive(false);
    }

    public void Interact () {
        // The outside light is activated before its intensity tween raises it to 0.53.
        light_Outside.gameObject.SetActive(true);
        // Untagged again so the door can be used only once.
        gameObject.tag = "Untagged";
        GameManager.canJump = true;
        GameManager.canRun = true;
        worldSource01.DOFade( 0.7f , 0.5f);
        worldSource02.DOFade( 0.7f , 0.5f);
        worldSource03.DOFade( 0.7f , 0.5f);
        houseSource01.DOFade( 0 , 0.5f).OnComplete(() => { houseSource01.gameObject.SetActive(false); });
        houseSource02.DOFade( 0 , 0.5f).OnComplete(() => { houseSource02.gameObject.SetActive(false); });
        light_House.DOIntensity(0, 1).OnComplete(() => { light_House.gameObject.SetActive(false); });
        light_Outside.DOIntensity(0.53f, 1);
        wall03.SetActive(true);
        houseLight.SetActive(false);
        openDoorSequence.SetActive(true);

    }
} 

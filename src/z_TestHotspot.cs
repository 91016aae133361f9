using UnityEngine;

/// <summary>
/// Test hotspot: on interaction it hands its target transforms to the player's hotspot movement
/// once.
/// </summary>
public class z_TestHotspot : MonoBehaviour {

	public Transform targetPos;
	public Transform targetLook;

	public bool freeOnArrive;
	public float speed = 0.1f;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Interact (){

		//Set tag untagged so is not triggered anymore
		gameObject.tag = "Untagged";

		//Call Hotspot Start function
		FindObjectOfType<Player_HotspotMovement>().SetHotspot(targetPos,targetLook,speed,freeOnArrive,false,false);


	}

}

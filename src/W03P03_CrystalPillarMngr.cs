/*
 * Each frame, checks the done flags of three pillar crystals. When all are true together, it runs
 * once: plays the wall drop animation and sound, untags the three pillars, and calls ForceStop on
 * their rotation sound components.
 */
using UnityEngine;

public class W03P03_CrystalPillarMngr : MonoBehaviour {
	
	public W03P03_CrystalPillar crystal01;
	public W03P03_CrystalPillar crystal02;
	public W03P03_CrystalPillar crystal03;
	[Header("Pillars")]
	public GameObject pillar01;
	public GameObject pillar02;
	public GameObject pillar03;
	[Header("Pillars Rot Sfx COmp")]
	public MoveObject_Rot_Sfx pillar01RotSfx;
	public MoveObject_Rot_Sfx pillar02RotSfx;
	public MoveObject_Rot_Sfx pillar03RotSfx;
	[Header("Wall")]
	public Animation wallAni;
	public AnimationClip wallDownClip;
	[Space]
	public AudioSource wallSource;
	public AudioClip wallDownSfx;
	[HideInInspector]public bool done;

	void Update () {
		// A pillar drops done as soon as its colliderOk leaves, so lighting pillars one after
		// another and then losing one does not count.
		if(done == false && crystal01.done == true && crystal02.done == true && crystal03.done == true){
			done = true;
			wallAni.wrapMode = WrapMode.ClampForever;
			wallAni.CrossFade(wallDownClip.name);
			wallSource.PlayOneShot(wallDownSfx);
			
			// Untagging here, together with ForceStop, is done only once, after the wall starts to
			// fall.
			pillar01.tag = "Untagged";
			pillar02.tag = "Untagged";
			pillar03.tag = "Untagged";

			pillar01RotSfx.ForceStop();
			pillar02RotSfx.ForceStop();
			pillar03RotSfx.ForceStop();
		}
	}
}

/*
 * Checks every frame until all three beamOk objects are active at once. Then, a single time, it
 * untags the three lights, hides the six wrong beams, lights the crystal with its on clip and
 * sound, and one second later drops the wall.
 */
using UnityEngine;

public class W03P03_CrystalFinal : MonoBehaviour {
	[Header("This Crystal")]
	public Animation crystalAni;
	public AnimationClip switchOn;
	[Space]
	public Renderer crystalRnd;
	[Space]
	public AudioSource crystalSource;
	public AudioClip crystalAudioOn;
	[Space]
	[Header("Beams Ok")]
	public GameObject beamOk01;
	public GameObject beamOk02;
	public GameObject beamOk03;
	[Header("Beams No")]
	public GameObject beamNo01;
	public GameObject beamNo02;
	public GameObject beamNo03;
	public GameObject beamNo04;
	public GameObject beamNo05;
	public GameObject beamNo06;
	[Header("Lights")]
	public GameObject light01;
	public GameObject light02;
	public GameObject light03;
	[Space]
	[Header("Wall")]
	public Animation wallAni;
	public AnimationClip wallDown;
	[Space]
	public AudioSource wallSource;
	public AudioClip wallFallClip;
	bool done;
		
	void Start () {
		
	}
	
	void Update () {
		// done stops this block from running again while the beams stay active.
		if(beamOk01.activeSelf == true && beamOk02.activeSelf == true && beamOk03.activeSelf == true && done == false){
			done = true;
			// Clearing the tags takes the lights out of any lookup by their old tag.
			light01.tag = "Untagged";
			light02.tag = "Untagged";
			light03.tag = "Untagged";

			beamNo01.SetActive(false);
			beamNo02.SetActive(false);
			beamNo03.SetActive(false);
			beamNo04.SetActive(false);
			beamNo05.SetActive(false);
			beamNo06.SetActive(false);

			crystalRnd.materials[0].SetColor("_EmissionColor", Color.white);
			crystalRnd.materials[0].SetFloat("_EmissionStrenght", 1.3f);

			crystalAni.wrapMode = WrapMode.ClampForever;
			crystalAni.CrossFade(switchOn.name);
			crystalSource.PlayOneShot(crystalAudioOn);

			// Invoke finds the method by its name string, so renaming PlayWallDown breaks this
			// delay without a compile error.
			Invoke("PlayWallDown", 1f);
		}
	}

	void PlayWallDown(){
		// ClampForever holds the last frame, so the wall stays down.
		wallAni.wrapMode = WrapMode.ClampForever;
		wallAni.CrossFade(wallDown.name);
		wallSource.PlayOneShot(wallFallClip);
	}
}

/*
 * Start resets _SliceAmount on both dissolve materials to 0. DissolveMat then tweens both to 0.4
 * over dissolveIn seconds and plays the dissolve sound.
 */
using UnityEngine;
using DG.Tweening;

public class World01_FadeBlockingMonster : MonoBehaviour {
	public Material blackDissolveMat;
	public Material whiteDissolveMat;

	public AudioClip dissolveAudio;
	public float dissolveIn = 1.5f;

	void Start () {
		blackDissolveMat.SetFloat("_SliceAmount", 0);
		whiteDissolveMat.SetFloat("_SliceAmount", 0);
	}
	
	void Update () {
		
	}

	public void DissolveMat()
    {
		blackDissolveMat.DOFloat(0.4f, "_SliceAmount", dissolveIn);
		whiteDissolveMat.DOFloat(0.4f, "_SliceAmount", dissolveIn);
		gameObject.GetComponent<AudioSource>().PlayOneShot(dissolveAudio);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the rock's explode animation, particles and sound, then removes its collider, renderer and
/// object in stages.
/// </summary>
public class Focus_ExplodeRock : MonoBehaviour
{

	///<summary>
	///Option Var
	///<summary>
	[Header("Settings")]
	public bool explodeWithDelay;
	public float explodeDelay;
	public GameObject rockParticle;

	public Renderer rockRnd;

	///<summary>
	///Base Var
	///<summary>
	[Header("Rock")]
	public GameObject thisRock;
	public Animation rockAni;
	public AnimationClip rockAniExplode;

	///<summary>
	///Colldier
	///<summary>
	[Header("Collider")]
	public Collider rockCollider;

	///<summary>
	///Audio var
	///<summary>
	[Header("Audio Stuff")]
	public AudioSource rockSource;
	public AudioClip[] rockExplodeAudio;

	///<summary>
	///Lifecycle
	///<summary>
	void OnEnable()
	{
		// Emission is set again on every enable, so a reused rock shows its glow again.
		rockRnd.material.EnableKeyword("_EMISSION");
		rockRnd.material.SetColor ("_EmissionColor", Color.white * 1f);
	}

	void Update()
	{
	
	}

	///<summary>
	///Rock Interact
	///<summary>
	public void RockExplode()
	{
		StartCoroutine("RockExplode_Coroutine");
	}

	/// <summary>
	/// Example with a 2 s clip: collider off at 0.8 s, renderer off at 1.8 s, object off at 2.88 s,
	/// all counted after any start delay.
	/// </summary>
	IEnumerator RockExplode_Coroutine()
	{
		//if delay
		if(explodeWithDelay)
			yield return new WaitForSeconds(explodeDelay);
		
		//Animation
		rockAni.wrapMode = WrapMode.Once;
		rockAni.CrossFade(rockAniExplode.name);

		//Particles
		rockParticle.SetActive(true);

		//Audio
		rockSource.PlayOneShot( rockExplodeAudio[Random.Range(0, rockExplodeAudio.Length)] );

		//Wait
		yield return new WaitForSeconds(rockAniExplode.length*0.4f);

		//Collider off
		rockCollider.enabled = false;

		//Wait
		yield return new WaitForSeconds(rockAniExplode.length*0.5f);

		//Render Off
		rockRnd.enabled = false;
		
		//Wait
		yield return new WaitForSeconds(1.08f);
		
		//GameObject Off
		thisRock.SetActive(false);

		StopAllCoroutines();
	}
}

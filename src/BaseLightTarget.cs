/*
 * Turns a target on when an object with the configured name enters or stays in its trigger, and
 * off when that object leaves, while canBeActivated is true. Each change sets the first material's
 * emission to white or black, raises OnActivation, then cross-fades the matching clip and plays
 * its one-shot sound. The done flag stops repeated enter and stay calls from firing again until an
 * exit clears it.
 */
using UnityEngine;

public class BaseLightTarget : MonoBehaviour 
{
	///<summary>
	///Base Event
	///<summary> 
	public delegate void ActivationAction();
	[HideInInspector]
	public event ActivationAction OnActivation;

	///<summary>
	///Animation
	///<summary>
	[Header("Light Target Anim")]
	public Animation lightTargetAnim;
	public AnimationClip lightTargetOn;
	public AnimationClip lightTargetOff;

	///<summary>
	///Audio Source
	///<summary>
	[Header("Light AudioSource")]
	public AudioSource lightTargetSource;
	public AudioClip lightTargetAudioOn;
	public AudioClip lightTargetAudioOff;

	///<summary>
	///Rnd
	///<summary>
	[Header("Light Target Renderer")]
	public Renderer lightTargetRnd;

	///<summary>
	///Check Var
	///<summary>
	[HideInInspector]
	public bool done;

	///<summary>
	/// Player Interact
	///<summary>
	public bool canBeActivated = true;

	///<summary>
	///Collider Name
	///<summary>
	[Space]
	public string lightTriggerName = "LightBeam_Particle_Trigger";

	///<summary>
	///LifeCycle
	///<summary>
	void Start()
	{
		// Starts with emission dark so the target reads as off until a matching beam arrives.
		ToggleEmission(false);
	}

	void OnTriggerEnter(Collider col)
	{
		//FirstPerson
		if(col.gameObject.name == lightTriggerName && !done && canBeActivated)
		{
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		}
	}

	/// <summary>
	/// Repeats the enter check every physics step, so a beam already overlapping when
	/// canBeActivated turns true still lights the target without a fresh enter.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		//FirstPerson
		if(col.gameObject.name == lightTriggerName && !done && canBeActivated)
		{
			done = true;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		}
	}

	/// <summary>
	/// Only a lit target turns off; while canBeActivated is false the exit is ignored and done
	/// stays true.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		//FirstPerson
		if(col.gameObject.name == lightTriggerName && done && canBeActivated)
		{
			done = false;
			ToggleEmission(done);
			PlayOnOffAnim(done);
		}	
	}

	///<summary>
	///Toggle Emission
	///<summary>
	void ToggleEmission(bool onOff)
	{
		if(onOff)
		{
			lightTargetRnd.materials[0].EnableKeyword("_EMISSION");
			lightTargetRnd.materials[0].SetColor ("_EmissionColor", Color.white * 1f);
		}

		else
		{
			lightTargetRnd.materials[0].EnableKeyword("_EMISSION");
			lightTargetRnd.materials[0].SetColor ("_EmissionColor", Color.black * 0f);
		}	
	}

	///<summary>
	///Play On and Off animation
	///<summary>
	void PlayOnOffAnim(bool onOff)
	{	
		// Subscribers hear both the on and off change, before the animation starts, and must read
		// done to tell which one it was.
		if(OnActivation != null)
			OnActivation();

		if(onOff)
		{
			// ClampForever holds the last frame, so the target keeps its on or off pose after the
			// cross-fade.
			lightTargetAnim.wrapMode = WrapMode.ClampForever;
			lightTargetAnim.CrossFade(lightTargetOn.name);

			lightTargetSource.PlayOneShot(lightTargetAudioOn);
		}

		else
		{
			lightTargetAnim.wrapMode = WrapMode.ClampForever;
			lightTargetAnim.CrossFade(lightTargetOff.name);

			lightTargetSource.PlayOneShot(lightTargetAudioOff);
		}
	}
}

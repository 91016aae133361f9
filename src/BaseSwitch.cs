using UnityEngine;

/// <summary>
/// Switch used with an actuator; its tag marks whether it can be interacted with, and listeners
/// hear it turn on or off.
/// </summary>
public class BaseSwitch : MonoBehaviour {

	///<summary>
	///Actuator Type
	///<summary>
	public enum ActuatorType
	{
		World01,
		World02,
		World03_04
	}

	///<summary>
	///Actuator
	///<summary>
	[Header("Actuator")]
	public GameObject playerObj;
	/// <summary>
	/// Selects which actuator component is looked up on playerObj at Start.
	/// </summary>
	public ActuatorType currentAct;
	private W01_ActuatorManager actuatorComp01;
	private W02_ActuatorManager actuatorComp02;
	private W03_ActuatorManager actuatorComp03;

	///<summary>
	///Switch
	///<summary>
	[Header("Switch")]
	public Animation thisSwitch;
	public Renderer thisSwitch_Rnd;

	///<summary>
	///Switch Animation
	///<summary>
	[Header("Switch Animations")]
	public AnimationClip switchOn;
	public AnimationClip switchOff;

	///<summary>
	///Switch AudioSource
	///<summary>
	[Header("Switch Audios")]
	public AudioSource this_AudioSource;
	public AudioClip audio_switchOn;
	public AudioClip audio_switchOff;

	///<summary>
	///Check On and Off
	///<summary>
	[HideInInspector]
	public bool isOnOff;
	
	///<summary>
	///Base Event
	///<summary> 
	public delegate void ActivateSwitch();
	[HideInInspector]
	public event ActivateSwitch OnActivation;

	///<summary>
	///Start
	///<summary>
	void Start ()
	{
		// Only one actuator field gets set; the other two stay null.
		if(currentAct == ActuatorType.World01)
		{
			actuatorComp01 = playerObj.GetComponent<W01_ActuatorManager>();
		}

		else if(currentAct == ActuatorType.World02)
		{
			actuatorComp02 = playerObj.GetComponent<W02_ActuatorManager>();
		}

		else if(currentAct == ActuatorType.World03_04)
		{
			actuatorComp03 = playerObj.GetComponent<W03_ActuatorManager>();
		}
	}
	
	///<summary>
	///Update
	///<summary>
	void Update () {
	
	}

	///<summary>
	///Check if player uses Actuator on Switch
	///<summary>
	public void Interact()
	{
		// The tag works as an interaction lock: an on switch is untagged until SwitchOff tags it
		// again.
		if(!isOnOff && gameObject.tag == "InteractObject")
		{
			//Tag
			gameObject.tag = "Untagged";

			//Animation
			thisSwitch.wrapMode = WrapMode.Default;
			thisSwitch.Play(switchOn.name);

			//Audio
			this_AudioSource.PlayOneShot(audio_switchOn);

			//Emission
			thisSwitch_Rnd.material.SetColor("_EmissionColor", Color.white);
			// Sets a custom shader strength property; a shader without it ignores the value.
			thisSwitch_Rnd.material.SetFloat("_EmissionStrenght", 0.9f);
		
			//Set bool
			isOnOff = true;
			
			//Delegate
			DoDelegate();
		}
	}

	///<summary>
	///Turn Switch off
	///<summary>
	public void SwitchOff()
	{
		// In this order listeners run before the tag, animation and emission change back.
		if(isOnOff)
		{
			//Set bool
			isOnOff = false;
			
			//Delegate
			DoDelegate();

			//Tag
			gameObject.tag = "InteractObject";

			//Animation
			thisSwitch.wrapMode = WrapMode.Default;
			thisSwitch.Play(switchOff.name);

			//Audio
			this_AudioSource.PlayOneShot(audio_switchOff);

			//Emission
			thisSwitch_Rnd.material.SetColor("_EmissionColor", Color.black);
			thisSwitch_Rnd.material.SetFloat("_EmissionStrenght", 0f);
		}
	}

	/// <summary>
	/// Turns the switch on with no check on its tag or state, so calling it while it is already on
	/// replays the sound and raises the event again.
	/// </summary>
	public void SwitchOn_NoAct()
	{
		//Tag
		gameObject.tag = "Untagged";

		//Animation
		thisSwitch.wrapMode = WrapMode.Default;
		thisSwitch.Play(switchOn.name);

		//Audio
		this_AudioSource.PlayOneShot(audio_switchOn);

		//Emission
		thisSwitch_Rnd.material.SetColor("_EmissionColor", Color.white);
		thisSwitch_Rnd.material.SetFloat("_EmissionStrenght", 0.9f);
	
		//Set bool
		isOnOff = true;
		
		//Delegate
		DoDelegate();
	}

	///<summary>
	///Do Delegate
	///<summary>
	void DoDelegate()
	{
		if(OnActivation != null)
			OnActivation();
	}
}

/*
 * Runs a switch that charges when it receives OnFocus. It locks, plays its activate animation and
 * sound, and disables its collider. It then runs the configured end actions. Those run either at
 * once or, when doOnCharderAfter is set, after WaitDeactivate has shown the charge particle and
 * waited out its duration. Each end action has a once-flag, so it fires a single time until
 * Restore clears the flags and returns the switch to idle. Show reveals a normally-off switch and
 * unlocks it only after its particle finishes.
 */
using UnityEngine;
using System.Collections;

public class Focus_Sigillo : MonoBehaviour {

	public bool isNormallyOff = false;
	public GameObject switchParticle;
	public GameObject thisSwitch;
	public Renderer thisSwitch_Rnd;

	[Header ("Switch Ani")]
	public Animation switchAni;
	public AnimationClip switch_Idle;
	public AnimationClip switch_Active;

	[Header ("Switch Audio")]
	public AudioSource switch_Source;
	public AudioClip switch_activate;
	public float switch_volume = 0.25f;

	[Header ("On Charged")]
	public bool doOnCharderAfter = false;
	[Space]
	public bool setDone = false;

	[Space]
	public bool sendMessageOnEnd = false;
	public GameObject sendMessageTo;
	public string messageToSend;

	[Space]
	public bool playAniOnEnd = false;
	public Animation aniObj;
	public WrapMode aniWrapMode;
	public AnimationClip aniToPlay;

	[Space]
	public bool playAudio = false;
	public AudioSource _audioSource;
	public AudioClip clipToPlay;

	[Space]
	public bool switchObj = false;
	public GameObject[] objToSwitch;
	public bool[] objState;

	[Space]
	public bool playSequence = false;
	public WellFired.USSequencer sequence;

	private float chargingSwitch = 0f;
	/// <summary>
	/// Set by OnFocus to ignore further hits. Cleared by ShowCoroutine or Restore.
	/// </summary>
	private bool lockedSwitch;

	[HideInInspector]
	public bool done = false;
	/// <summary>
	/// Each of these flags keeps its action from repeating until Restore resets it.
	/// </summary>
	private bool messageSent;
	private bool aniPlayed;
	private bool audioPlayed;
	private bool objSwitched;

	public bool doneRestore = false;
	[Space]
	public bool deactivateOnEnd = true;

	private Collider col;

	void Start () {
		done = false;
		col = this.gameObject.GetComponent<Collider>();

		if (isNormallyOff)
		{
			NormallyOff();
		}
	}

	public void OnFocus()
	{
		// The renderer must be enabled, so a normally-off switch ignores hits until Show is
		// called.
		if (!lockedSwitch && thisSwitch_Rnd.enabled)
		{
			lockedSwitch = true;
			doneRestore = false;
			switchAni.wrapMode = WrapMode.ClampForever;
			switchAni.CrossFade(switch_Active.name);
			switch_Source.volume = switch_volume;
			switch_Source.PlayOneShot(switch_activate);

			// Disabling the collider stops further collisions from reaching this switch while it
			// is charged.
			col.enabled = false;
			this.gameObject.tag = "Untagged";
			
			if (!doOnCharderAfter)
			{
				if (sendMessageOnEnd && !messageSent)
				{
					messageSent = true;
					sendMessageTo.SendMessage(messageToSend);
				}

				if (playAniOnEnd && !aniPlayed)
				{
					aniPlayed = true;
					aniObj.wrapMode = aniWrapMode;
					aniObj.CrossFade(aniToPlay.name);
				}

				if (playAudio && !audioPlayed)
				{
					audioPlayed = true;
					_audioSource.PlayOneShot(clipToPlay);
				}

				if (switchObj && !objSwitched)
				{
					objSwitched = true;
					// objState is read by the same index as objToSwitch, so it needs at least as
					// many entries.
					for (int i = 0; i < objToSwitch.Length; i++)
					{
						objToSwitch[i].SetActive(objState[i]);
					}
				}
				
				if (setDone)
				{
					done = true;
				}
				
				if (playSequence)
				{
					sequence.Play();
				}
			}

			StartCoroutine("WaitDeactivate");
		}
	}

	IEnumerator WaitDeactivate() {

		// Waits until 0.3 s before the activate clip ends. For example, a 1.5 s clip shows the
		// particle at 1.2 s.
		yield return new WaitForSeconds (switch_Active.length - 0.3f);
		switchParticle.SetActive(true);
		thisSwitch_Rnd.enabled = false;

		// Then waits for the particle's duration minus 0.1 s before running the deferred actions.
		yield return new WaitForSeconds (switchParticle.GetComponent<ParticleSystem>().duration - 0.1f);

		if (doOnCharderAfter)
		{
			if (sendMessageOnEnd && !messageSent)
			{
				messageSent = true;
				sendMessageTo.SendMessage(messageToSend);
			}

			if (playAniOnEnd && !aniPlayed)
			{
				aniPlayed = true;
				aniObj.wrapMode = aniWrapMode;
				aniObj.CrossFade(aniToPlay.name);
			}

			if (playAudio && !audioPlayed)
			{
				audioPlayed = true;
				_audioSource.PlayOneShot(clipToPlay);
			}

			if (switchObj && !objSwitched)
			{
				objSwitched = true;
				for (int i = 0; i < objToSwitch.Length; i++)
				{
					objToSwitch[i].SetActive(objState[i]);
				}
			}
			
			if (setDone)
			{
				done = true;
			}
		}

		// Stops every coroutine on this component, including a ShowCoroutine that is still
		// waiting.
		StopAllCoroutines();
		if (deactivateOnEnd)
		thisSwitch.SetActive(false);
	}

	public void NormallyOff()
	{
		switchParticle.SetActive(false);
		thisSwitch_Rnd.enabled = false;
		col.enabled = false;
	}

	/// <summary>
	/// Reveals a hidden switch and plays its particle. lockedSwitch is released only when
	/// ShowCoroutine ends after the particle's duration.
	/// </summary>
	public void Show()
	{
		Debug.Log("CALLED_SHOW");

		switchParticle.SetActive(true);
		thisSwitch_Rnd.enabled = true;
		col.enabled = true;

		doneRestore = false;
		StartCoroutine("ShowCoroutine");
	}

	IEnumerator ShowCoroutine()
	{
		yield return new WaitForSeconds(switchParticle.GetComponent<ParticleSystem>().main.duration);

		switchParticle.SetActive(false);

		lockedSwitch = false;
	}

	/// <summary>
	/// Guarded by doneRestore so repeated calls reset only once until the next charge or Show.
	/// </summary>
	public void Restore()
	{
		if (!doneRestore)
		{
			doneRestore = true;

			done = false;
			aniPlayed = false;
			messageSent = false;
			audioPlayed = false;
			// The collider is re-enabled even for normally-off switches. OnFocus still ignores
			// them while their renderer is off.
			col.enabled = true;
			objSwitched = false;

			lockedSwitch = false;

			// Normally-off switches go back to hidden. Other switches show their renderer again.
			if (!isNormallyOff)
			{
				switchParticle.SetActive(false);
				thisSwitch_Rnd.enabled = true;
			}

			if (isNormallyOff)
			{
				switchParticle.SetActive(false);
				thisSwitch_Rnd.enabled = false;
				StopAllCoroutines();
			}
			
			// Returns the switch animation to its looping idle clip.
			switchAni.wrapMode = WrapMode.Loop;
			switchAni.CrossFade(switch_Idle.name);

			Debug.Log("Restore");
		}
	}
}

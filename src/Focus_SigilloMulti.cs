/*
 * Drives a switch that the player activates by looking at it during a flash. Trigger callbacks
 * track whether the player is in range. While the player is in range and the switch is not yet
 * activated, Update tests whether the collider's bounds lie in the "PlayerCamera" frustum. When
 * they do, it loops the seen clip, fades the audio to 0.3 and sets canActivate. When they don't,
 * it clears canActivate, fades the audio out and returns to idle. Activation needs
 * GameManager.flashing, and every switch in groupSwitches must also have canActivate set that
 * frame. The end actions then run either at once or at the end of WaitDeactivate, which finally
 * disables the switch object.
 */
using DG.Tweening;
using UnityEngine;

public class Focus_SigilloMulti : MonoBehaviour
{
	public GameObject switchParticle;

	public Renderer thisSwitch_Rnd;

	public GameObject thisSwitch;

	/// <summary>
	/// Other switches whose canActivate flag is read; all of them must be seen together for this
	/// one to fire.
	/// </summary>
	public Focus_SigilloMulti[] groupSwitches;

	[Header("Animation Stuff")]
	public Animation switchAni;
	public AnimationClip switchIdle;
	public AnimationClip switchSeen;
	public AnimationClip switchActivate;

	[Header("Switch Audio")]
	public AudioSource switch_Source;
	public AudioClip switch_activate;

	[Header("On Flash")]
	public bool doAfterAnimation;

	[Header("On Flash SendMessage")]
	public bool sendMessageOnEnd;
	public GameObject sendMessageTo;
	public string messageToSend;

	[Header("On Flash Play Legacy Animation")]
	public bool playAniOnEnd;
	public Animation aniObj;
	public WrapMode aniWrapMode;
	public AnimationClip aniToPlay;
	public bool playAniAudio;
	public AudioSource aniAudio;
	public AudioClip aniAudioClip;

	[Header("On Flash Toggle Object")]
	public bool toggleObj;
	public GameObject[] objs;
	/// <summary>
	/// Parallel to objs: objs[i] is set active to objsState[i], so this array must be at least as
	/// long as objs.
	/// </summary>
	public bool[] objsState;

	[HideInInspector]
	public bool canActivate;

	private bool isInRange;

	private bool activate;

	private bool messageSent;

	private bool aniPlayed;

	private bool tooggledObj;

	private Tweener fadeExit;

	private Tweener fadeUnseen;

	private Camera thisCam;

	private Collider thisColl;

	private void Start()
	{
		isInRange = false;
		activate = false;
		canActivate = false;
	}

	private void Update()
	{
		// Once activate is set, Update does nothing more; the rest is left to WaitDeactivate.
		if (!isInRange || activate)
		{
			return;
		}
		if (CanBeSeen())
		{
			// The IsPlaying check starts the seen clip and audio only once, not every frame the
			// switch stays in view.
			if (!switchAni.IsPlaying(switchSeen.name) && !activate)
			{
				// Killing tweens on the audio source stops a pending fade-out, whose completion
				// would otherwise pause the sound just started.
				if (fadeUnseen != null)
				{
					switch_Source.DOKill();
					fadeUnseen = null;
				}
				switchAni.wrapMode = WrapMode.Loop;
				switchAni.CrossFade(switchSeen.name);
				switch_Source.Play();
				switch_Source.DOFade(0.3f, 0.3f);
				canActivate = true;
			}
			if (!GameManager.flashing)
			{
				return;
			}
			// Any group member that is not currently seen stops activation this frame; the check
			// runs again next frame while flashing lasts.
			if (groupSwitches.Length > 0)
			{
				for (int i = 0; i < groupSwitches.Length; i++)
				{
					if (!groupSwitches[i].canActivate)
					{
						return;
					}
				}
			}
			activate = true;
			switchAni.wrapMode = WrapMode.ClampForever;
			switchAni.CrossFade(switchActivate.name);
			switch_Source.Stop();
			switch_Source.loop = false;
			switch_Source.PlayOneShot(switch_activate);
			// When doAfterAnimation is false, the end actions run now; otherwise WaitDeactivate
			// runs them.
			if (!doAfterAnimation)
			{
				// The message and the animation each need their own flag on and the other's off,
				// so with both flags set neither runs.
				if (sendMessageOnEnd && !playAniOnEnd && !messageSent)
				{
					messageSent = true;
					sendMessageTo.SendMessage(messageToSend);
				}
				if (!sendMessageOnEnd && playAniOnEnd && !aniPlayed)
				{
					aniPlayed = true;
					if (playAniAudio)
					{
						aniAudio.PlayOneShot(aniAudioClip);
					}
					aniObj.wrapMode = aniWrapMode;
					aniObj.CrossFade(aniToPlay.name);
				}
				if (toggleObj && !tooggledObj)
				{
					for (int j = 0; j < objs.Length; j++)
					{
						objs[j].SetActive(objsState[j]);
					}
				}
			}
			StartCoroutine("WaitDeactivate");
		}
		else
		{
			canActivate = false;
			// Out of view, the audio fades to 0 over 0.3 s and is then paused rather than stopped.
			fadeUnseen = switch_Source.DOFade(0f, 0.3f).OnComplete(delegate
			{
				switch_Source.Pause();
			});
			switchAni.wrapMode = WrapMode.Loop;
			switchAni.CrossFade(switchIdle.name);
		}
	}

	/// <summary>
	/// The collider and the camera are looked up on first use and cached. The test is true when the
	/// bounds box is inside or crosses the frustum, with no check for occlusion.
	/// </summary>
	private bool CanBeSeen()
	{
		if (thisColl == null)
		{
			thisColl = gameObject.GetComponent<Collider>();
		}
		if (thisCam == null)
		{
			thisCam = GameObject.Find("PlayerCamera").GetComponent<Camera>();
		}
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(thisCam);
		if (GeometryUtility.TestPlanesAABB(planes, thisColl.bounds))
		{
			return true;
		}
		return false;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && !isInRange)
		{
			isInRange = true;
			if (fadeExit != null)
			{
				switch_Source.DOKill();
				fadeExit = null;
			}
		}
	}

	/// <summary>
	/// Repeats the enter logic so a player who is already inside the trigger is still picked up.
	/// </summary>
	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && !isInRange)
		{
			isInRange = true;
			if (fadeExit != null)
			{
				switch_Source.DOKill();
				fadeExit = null;
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && isInRange)
		{
			isInRange = false;
			canActivate = false;
			// Leaving range drops canActivate and fades the audio out; re-entering kills this
			// tween before it can pause the sound.
			fadeExit = switch_Source.DOFade(0f, 0.3f).OnComplete(delegate
			{
				switch_Source.Pause();
			});
			switchAni.wrapMode = WrapMode.Loop;
			switchAni.CrossFade(switchIdle.name);
		}
	}

	private System.Collections.IEnumerator WaitDeactivate()
	{
		// Shows the particle 0.3 s before the activate clip ends; a 2 s clip gives 1.7 s.
		yield return new WaitForSeconds(switchActivate.length - 0.3f);
		switchParticle.SetActive(true);
		thisSwitch_Rnd.enabled = false;
		// Waits for the particle system's duration less 0.1 s before the deferred actions and the
		// shutdown.
		yield return new WaitForSeconds(switchParticle.GetComponent<ParticleSystem>().duration - 0.1f);
		if (doAfterAnimation)
		{
			if (sendMessageOnEnd && !playAniOnEnd && !messageSent)
			{
				messageSent = true;
				sendMessageTo.SendMessage(messageToSend);
			}
			if (!sendMessageOnEnd && playAniOnEnd && !aniPlayed)
			{
				aniPlayed = true;
				if (playAniAudio)
				{
					aniAudio.PlayOneShot(aniAudioClip);
				}
				aniObj.wrapMode = aniWrapMode;
				aniObj.CrossFade(aniToPlay.name);
			}
			if (toggleObj && !tooggledObj)
			{
				for (int i = 0; i < objs.Length; i++)
				{
					objs[i].SetActive(objsState[i]);
				}
			}
		}
		StopAllCoroutines();
		thisSwitch.SetActive(false);
	}
}

/*
 * Drives a first-person tool with three modes (Focus, Move and Time). Update reads gamepad or
 * keyboard-and-mouse input each frame. EquipButtonsLogic raises, lowers or switches the tool, and
 * the use methods play animations, sounds and particles and spawn effects. All methods share the
 * shown, hidden or tweening state in isActuatorUp and the current mode in _actuatorMode, and use
 * input is handled only while the tool is fully raised and no switch clip is playing. Timing comes
 * from coroutines that wait for clip lengths or fixed delays, and the static GameManager flags
 * pass the results on: the equipped tool, whether focusing, moving, rotating or flashing is
 * active, and whether crouch, run and jump are allowed.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class W03_ActuatorManager : MonoBehaviour
{
	public Camera thisCam;
	public GameObject focusHit;

	[Header("Weapon Actuator")]
	public vp_FPWeapon actWeapon;

	[Header("Position Info")]
	[HideInInspector]
	public Transform _transform;
	/// <summary>
	/// Local Y of _transform when the tool is lowered. ShowHideActuator and HideActuator tween to
	/// it over showHideIn seconds, and showPos is the raised Y.
	/// </summary>
	public float hidePos;
	public float showPos = 0.41f;
	public float showHideIn = 0.5f;
	/// <summary>
	/// Transition is set only by EquipButtonsLogic while a switch clip plays, and Update ignores
	/// all input in that mode. None means no tool is raised.
	/// </summary>
	private enum ActuatorMode
	{
		Focus, Move, Time, Transition, None
	}
	[Header("Generic Animation Stuff")]
	public Animation _animation;
	public AnimationClip generic_Interaction;

	[Header("Transition Animation Stuff")]
	public AnimationClip focusToMove;
	public AnimationClip focusToTime;
	public AnimationClip moveToFocus;
	public AnimationClip moveToTime;
	public AnimationClip timeToFocus;
	public AnimationClip timeToMove;

	[Header("Focus Animation Stuff")]
	public AnimationClip focus_Idle;
	public AnimationClip focus_Shoot;
	public AnimationClip focus_Flash;

	[Header("Move Animation Stuff")]
	public AnimationClip move_Idle;
	public AnimationClip move_Activate;
	public AnimationClip move_Moving;

	[Header("Time Animation Stuff")]
	public AnimationClip time_Idle;
	public AnimationClip time_Active;

	[Header("Actuator Focus Particles")]
	public GameObject focus_flash;

	[Header("Actuator Move Particles")]
	public GameObject moveParticle;

	[Header("Actuator Time Particles")]
	public GameObject time_Particle;

	[Header("Projectile Stuff")]
	public GameObject focusProjectileObj;
	public GameObject focusProjectileParticle;
	public Transform focusProjectileTrans;

	[Header("Time Sphere Launcher Stuff")]
	public GameObject timeSphere;
	public GameObject timeSphere_Expanding;
	public Transform timeSphere_LaunchPoint;
	public float timeSphere_LaunchForce = 10.0f;

	[Header("Actuator AudioSources")]
	public AudioSource actuatorLoopSource;
	public AudioSource actuatorLoopMove;
	public AudioSource actuatorSource;
	public AudioSource actuatorSourceTransition;

	[Header("Actuator AudioClips")]
	public AudioClip baseInteractionClip;
	public AudioClip[] shootFocus;
	public AudioClip[] shootFlash;
	public AudioClip[] shootTime;
	public AudioClip[] moveStart;
	public AudioClip[] moveEnd;
	public AudioClip toMove;
	public AudioClip toFocus;
	public AudioClip toTime;

	[Header("Actuator Volumes")]
	public float baseVolume = 1.0f;
	public float shootVolume = 1.0f;
	public float flashVolume = 1.0f;
	public float moveStartVolume = 1.0f;
	public float moveLoopVolume = 1.0f;
	public float toFocusVolume = 1.0f;
	public float toMoveVolume = 1.0f;

	[Header("Equip UI")]
	public RectTransform equipFocus;
	public RectTransform equipMove;
	public RectTransform equipTime;

	/// <summary>
	/// Written only by ShowHideActuator, HideActuator and OnCompleteShowHide. Update handles use
	/// input only when this is 1.
	/// </summary>
	private int isActuatorUp;
	private ActuatorMode _actuatorMode;

	/// <summary>
	/// doneFlash limits the gamepad flash to one per L2 press and is cleared when both triggers are
	/// released.
	/// </summary>
	private bool doneFlash;
	private bool moveActive;

	private Color halfColor = new Color(1, 1, 1, 0.5f);
	private Color fulLColor = new Color(1, 1, 1, 1);

	private bool padEquipShown;

	/// <summary>
	/// canActiveMove and moveActive form the Move latch: true and false means idle, false and false
	/// means the activation clip is playing, false and true means looping.
	/// UseActuatorLogic_StopLoop returns it to idle. canPlayActive is the gamepad Time latch, and
	/// canFlash is cleared by Focus_UseFlash and restored by Focus_FlashParticleDeactivate.
	/// </summary>
	private bool canActiveMove = true;
	private bool canPlayActive;
	private bool canFlash = true;

	/// <summary>
	/// Target of the latest focus shot. Focus_ShootProjectile writes it, and
	/// ShowProjectileCollision reads it later through Invoke.
	/// </summary>
	private Vector3 hitPos = Vector3.zero;
	[HideInInspector]
	public GameObject timeSphere_currentSphere;
	private GameObject hitObj;

	private void Start()
	{
		padEquipShown = false;
		isActuatorUp = 0;
		_actuatorMode = ActuatorMode.None;
		// Finds the tool's transform among the direct children of the object named HandCamera and
		// overrides any inspector value. If HandCamera is missing, Find returns null and the
		// GetComponent call throws. If no child matches, _transform keeps its previous value.
		foreach (Transform trans in GameObject.Find("HandCamera").GetComponent<Transform>())
		{
			if (trans.name == "W03_Actuator_WeaponTransform")
			{
				_transform = trans;
			}
		}
	}

	private void Update ()
	{
		// All input is ignored while GameManager blocks control or movement, or while a switch
		// clip is playing.
		if (GameManager.canBeControlled && GameManager.canBeMoved && _actuatorMode != ActuatorMode.Transition)
		{
			// Gamepad input.
			if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
			{
				// Holding button 4 without R2 opens the equip menu and blocks crouch, run and
				// jump. A tool is chosen when its face button is released while button 4 is still
				// held.
				if (Input.GetKey(KeyCode.JoystickButton4) && Input.GetAxisRaw("Shield_R2") == 0f)
				{
					padEquipShown = true;
					equipFocus.DOScale(0.8f, 0.25f);
					equipMove.DOScale(0.8f, 0.25f);
					equipTime.DOScale(0.8f, 0.25f);

					GameManager.canCrouch = false;
					GameManager.canRun = false;
					GameManager.canJump = false;

					if (Input.GetKeyUp(GameManager.static_equipFocus_Pad))
					{
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Focus, focus_Idle));
					}
					if (Input.GetKeyUp(GameManager.static_equipMove_Pad))
					{
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Move, move_Idle));
					}
					if (Input.GetKeyUp(GameManager.static_interactButton_Pad))
					{
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Time, time_Idle));
					}
				}
				// padEquipShown makes this run once per release of button 4. The grow tweens are
				// killed first so they cannot fight the shrink, then the menu hides and crouch,
				// run and jump are restored.
				if (!Input.GetKey(KeyCode.JoystickButton4) && padEquipShown == true)
				{
					padEquipShown = false;
					DOTween.Kill(equipFocus);
					DOTween.Kill(equipMove);
					DOTween.Kill(equipTime);
					equipFocus.DOScale(0.0f, 0.25f);
					equipMove.DOScale(0.0f, 0.25f);
					equipTime.DOScale(0.0f, 0.25f);

					GameManager.canCrouch = true;
					GameManager.canRun = true;
					GameManager.canJump = true;
				}
				if (Input.GetAxisRaw("Shield_R2") == 0f)
				{
					if (Input.GetKeyUp(KeyCode.Alpha1))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Focus, focus_Idle));
					if (Input.GetKeyUp(KeyCode.Alpha2))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Move, move_Idle));
					if (Input.GetKeyUp(KeyCode.Alpha3))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Time, time_Idle));
				}

				// Equivalent to isActuatorUp == 1: the tool is fully raised and not tweening.
				if (isActuatorUp != 0 && isActuatorUp != -1)
				{
					if (Input.GetAxisRaw("Shield_R2") > 0)
					{
						if (_actuatorMode == ActuatorMode.Focus && !_animation.IsPlaying(focus_Flash.name) && !_animation.IsPlaying(focus_Shoot.name))
							UseActuatorLogic();
						// canPlayActive latches so one R2 press launches at most one sphere. It is
						// cleared only when both triggers are released.
						if (_actuatorMode == ActuatorMode.Time && canPlayActive == false)
						{
							canPlayActive = true;
							if (!_animation.IsPlaying(time_Active.name))
								UseActuatorLogic();
						}
						// Move calls this every frame R2 is held, and UseActuatorLogic decides
						// between starting activation and keeping the loop running.
						if (_actuatorMode == ActuatorMode.Move)
							UseActuatorLogic();
					}
					if (Input.GetAxisRaw("Shield_L2") > 0)
					{
						if (_actuatorMode == ActuatorMode.Focus)
						{
							if (doneFlash == false)
							{
								doneFlash = true;
								Focus_UseFlash();
							}
						}
						if (_actuatorMode == ActuatorMode.Move)
						{
							Move_UseRotation();
						}
					}
					// With both triggers released, the Focus and Move loops stop, and the one-shot
					// focus clips hand back to the idle loop once far enough in: 0.75 s into the
					// flash, 0.4 s into the shot.
					if (Input.GetAxisRaw("Shield_R2") == 0 && Input.GetAxisRaw("Shield_L2") == 0)
					{
						if (_actuatorMode == ActuatorMode.Focus)
						{
							if (doneFlash)
							{
								doneFlash = false;
								UseActuatorLogic_StopLoop();
							}
							if (GameManager.focusing)
							{
								GameManager.focusing = false;
								UseActuatorLogic_StopLoop();
							}
							if (_animation.IsPlaying(focus_Flash.name) && _animation[focus_Flash.name].time >= 0.75f)
							{
								_animation.wrapMode = WrapMode.Loop;
								_animation.CrossFade(focus_Idle.name);
							}

							if (_animation.IsPlaying(focus_Shoot.name) && _animation[focus_Shoot.name].time >= 0.4f)
							{
								_animation.wrapMode = WrapMode.Loop;
								_animation.CrossFade(focus_Idle.name);
							}
						}
						if (_actuatorMode == ActuatorMode.Move)
							UseActuatorLogic_StopLoop();
						if (_actuatorMode == ActuatorMode.Time)
						{
							canPlayActive = false;
						}
					}
				}
			}
			else
			// Use Default Keyboard and Mouse Input Controls.
			{
				// Switching is refused while Mouse0 is held or a focus shot or flash clip is
				// playing, so a mode change cannot cut a shot short.
				if (!Input.GetKey(KeyCode.Mouse0) && !_animation.IsPlaying(focus_Flash.name) && !_animation.IsPlaying(focus_Shoot.name))
				{
					if (Input.GetKeyUp(KeyCode.Alpha1))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Focus, focus_Idle));
					if (Input.GetKeyUp(KeyCode.Alpha2))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Move, move_Idle));
					if (Input.GetKeyUp(KeyCode.Alpha3))
						StartCoroutine(EquipButtonsLogic(ActuatorMode.Time, time_Idle));
				}

				if (isActuatorUp != 0 && isActuatorUp != -1)
				{
					// The else-if chain gives Mouse0 priority over Mouse1. Holding Mouse0 in Time
					// retries every frame after the active clip ends, but Time_LaunchSphere spawns
					// only when no sphere exists.
					if (Input.GetKey(KeyCode.Mouse0))
					{
						if (_actuatorMode == ActuatorMode.Focus && !_animation.IsPlaying(focus_Flash.name) && !_animation.IsPlaying(focus_Shoot.name))
							UseActuatorLogic();
						if (_actuatorMode == ActuatorMode.Move)
							UseActuatorLogic();
						if (_actuatorMode == ActuatorMode.Time && !_animation.IsPlaying(time_Active.name))
							UseActuatorLogic();
					}
					else if (Input.GetKey(KeyCode.Mouse1) && _actuatorMode == ActuatorMode.Move)
					{
						Move_UseRotation();
					}
					else if (Input.GetKeyUp(KeyCode.Mouse1))
					{
						if (_actuatorMode == ActuatorMode.Focus)
						{
							Focus_UseFlash();
						}
						if (_actuatorMode == ActuatorMode.Move)
						{
							UseActuatorLogic_StopLoop();
						}
					}

					if (_actuatorMode == ActuatorMode.Focus)
					{
						if (_animation.IsPlaying(focus_Flash.name) && _animation[focus_Flash.name].time >= 0.75f)
						{
							_animation.wrapMode = WrapMode.Loop;
							_animation.CrossFade(focus_Idle.name);
						}

						if (_animation.IsPlaying(focus_Shoot.name) && _animation[focus_Shoot.name].time >= 0.4f)
						{
							_animation.wrapMode = WrapMode.Loop;
							_animation.CrossFade(focus_Idle.name);
						}
					}

					// Releasing Mouse0 resets the latches, so the next hold starts again from the
					// shot or the activation clip.
					if (Input.GetKeyUp(KeyCode.Mouse0))
					{
						if (_actuatorMode == ActuatorMode.Focus)
						{
							if (GameManager.focusing)
							{
								GameManager.focusing = false;
							}
							UseActuatorLogic_StopLoop();
						}
						if (_actuatorMode == ActuatorMode.Move)
							UseActuatorLogic_StopLoop();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Raises the tool in the chosen mode when it is hidden and lowers it when the same mode is
	/// chosen again. Otherwise it plays the matching switch clip and waits its length before
	/// entering the new mode. Afterwards GameManager.equippedActuator is set from the resulting
	/// mode.
	/// </summary>
	private IEnumerator EquipButtonsLogic(ActuatorMode thisActMode, AnimationClip aniToPlay)
	{
		// isActuatorUp works as a state: 0 means hidden, 1 means shown and -1 means a show or hide
		// tween is still running. A press during -1 matches neither branch, so the mode does not
		// change, and equippedActuator below keeps naming the tool's own mode.
		if (isActuatorUp != -1 && isActuatorUp == 0)
		{
			ShowHideActuator();
			_actuatorMode = thisActMode;
			_animation.wrapMode = WrapMode.Loop;
			_animation.CrossFade(aniToPlay.name);
		}
		else if (isActuatorUp == 1)
		{
			if (_actuatorMode != thisActMode)
			{
				// These checks run in sequence, but the first match sets the mode to Transition,
				// so at most one switch clip plays per call. Example: Focus to Time matches only
				// the second block, waits focusToTime.length, then enters Time.
				if (_actuatorMode == ActuatorMode.Focus && thisActMode == ActuatorMode.Move)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(focusToMove.name);
					actuatorSourceTransition.volume = toMoveVolume;
					actuatorSourceTransition.PlayOneShot(toMove);
					yield return new WaitForSeconds(focusToMove.length);
				}
				if (_actuatorMode == ActuatorMode.Focus && thisActMode == ActuatorMode.Time)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(focusToTime.name);
					actuatorSourceTransition.volume = toMoveVolume;
					actuatorSourceTransition.PlayOneShot(toTime);
					yield return new WaitForSeconds(focusToTime.length);
				}
				if (_actuatorMode == ActuatorMode.Move && thisActMode == ActuatorMode.Focus)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(moveToFocus.name);
					actuatorSourceTransition.volume = toFocusVolume;
					actuatorSourceTransition.PlayOneShot(toFocus);
					yield return new WaitForSeconds(moveToFocus.length);
				}
				if (_actuatorMode == ActuatorMode.Move && thisActMode == ActuatorMode.Time)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(moveToTime.name);
					actuatorSourceTransition.volume = toFocusVolume;
					actuatorSourceTransition.PlayOneShot(toTime);
					yield return new WaitForSeconds(moveToTime.length);
				}
				if (_actuatorMode == ActuatorMode.Time && thisActMode == ActuatorMode.Focus)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(timeToFocus.name);
					actuatorSourceTransition.volume = toFocusVolume;
					actuatorSourceTransition.PlayOneShot(toFocus);
					yield return new WaitForSeconds(timeToFocus.length);
				}
				if (_actuatorMode == ActuatorMode.Time && thisActMode == ActuatorMode.Move)
				{
					_actuatorMode = ActuatorMode.Transition;
					_animation.wrapMode = WrapMode.Once;
					_animation.CrossFade(timeToMove.name);
					actuatorSourceTransition.volume = toFocusVolume;
					actuatorSourceTransition.PlayOneShot(toMove);
					yield return new WaitForSeconds(timeToMove.length);
				}
				_actuatorMode = thisActMode;
				_animation.wrapMode = WrapMode.Loop;
				_animation.CrossFade(aniToPlay.name);
			}
			else if (_actuatorMode == thisActMode)
			{
				// Lowering keeps the old mode until the hide tween ends. OnCompleteShowHide then
				// sets None and equippedActuator to none, so the lines below still report the old
				// tool for now.
				ShowHideActuator();
			}
		}

		if (_actuatorMode == ActuatorMode.Focus)
		{
			GameManager.equippedActuator = "focus";
		}
		if (_actuatorMode == ActuatorMode.Move)
		{
			GameManager.equippedActuator = "move";
		}
		if (_actuatorMode == ActuatorMode.Time)
		{
			GameManager.equippedActuator = "time";
		}
		if (_actuatorMode == ActuatorMode.None)
		{
			GameManager.equippedActuator = "none";
		}
	}

	/// <summary>
	/// Performs one use step for the current mode. It is called every frame the use input is held,
	/// so each branch guards against restarting work already in progress.
	/// </summary>
	private void UseActuatorLogic()
	{
		if (_actuatorMode == ActuatorMode.Focus)
		{
			// Shoots only when not already focusing and the projectile particle is inactive.
			// focusing stays true until the use input is released.
			if (!GameManager.focusing && !focusProjectileParticle.activeSelf)
			{
				GameManager.focusing = true;
				GameManager.moving = false;
				GameManager.rotating = false;
				StartCoroutine(Focus_ShootProjectile());
			}
		}
		else if (_actuatorMode == ActuatorMode.Move)
		{
			GameManager.canCrouch = false;
			GameManager.canRun = false;
			GameManager.canJump = false;
			GameManager.moving = true;
			GameManager.focusing = false;
			GameManager.rotating = false;

			// The first call starts the activation clip. Later calls do nothing until
			// Move_Activate sets moveActive; after that, each call keeps the moving loop, particle
			// and loop sound on.
			if (canActiveMove && !moveActive)
			{
				canActiveMove = false;
				StartCoroutine(Move_Activate());
			}
			if (!canActiveMove && moveActive)
			{
				moveParticle.SetActive(true);
				actuatorLoopMove.DOFade(moveLoopVolume, 0.3f);
				_animation.wrapMode = WrapMode.Loop;
				_animation.CrossFade(move_Moving.name);
			}
		}
		else if (_actuatorMode == ActuatorMode.Time)
		{
			GameManager.focusing = false;
			GameManager.moving = false;
			GameManager.rotating = false;
			// The idle restore is scheduled even when Time_LaunchSphere spawns nothing because a
			// sphere already exists.
			StartCoroutine("Time_LaunchSphere");
			StartCoroutine("UseTimeActuator_RestoreIdle");
		}
	}

	/// <summary>
	/// Ends any use in progress by clearing the three GameManager action flags and resetting the
	/// Move latch, so the next Move or rotation press replays the activation clip. Only Move mode
	/// also changes visuals.
	/// </summary>
	private void UseActuatorLogic_StopLoop()
	{
		GameManager.moving = false;
		GameManager.focusing = false;
		GameManager.rotating = false;
		moveActive = false;
		canActiveMove = true;

		if (_actuatorMode == ActuatorMode.Move)
		{
			// After the move loop stops, crouching, running and jumping are allowed again.
			GameManager.canCrouch = true;
			GameManager.canRun = true;
			GameManager.canJump = true;

			moveParticle.SetActive(false);
			actuatorLoopMove.DOFade(0, 0.3f);
			actuatorSource.volume = moveStartVolume;
			_animation.wrapMode = WrapMode.Loop;
			_animation.CrossFade(move_Idle.name);
		}
	}

	/// <summary>
	/// Refused while a flash is live or the previous one has not finished. canFlash comes back 1.45
	/// s after the press: a 0.45 s delay plus 1 s lit.
	/// </summary>
	private void Focus_UseFlash()
	{
		if (!GameManager.flashing && canFlash)
		{
			canFlash = false;
			_animation.wrapMode = WrapMode.Once;
			_animation.CrossFade(focus_Flash.name);
			actuatorSource.volume = flashVolume;
			actuatorSource.PlayOneShot(shootFlash[Random.Range(0, shootFlash.Length)]);
			StartCoroutine("Focus_FlashParticleDeactivate");
		}
	}

	/// <summary>
	/// Runs through Invoke after the projectile's travel time. It spawns the hit effect at hitPos
	/// and sends the hit object an OnFocus message, which that object may ignore.
	/// </summary>
	private void ShowProjectileCollision()
	{
		GameObject fHit = Instantiate(focusHit, hitPos, Quaternion.identity);
		hitObj.SendMessage("OnFocus", SendMessageOptions.DontRequireReceiver);
	}

	private IEnumerator Focus_ShootProjectile()
	{
		_animation.wrapMode = WrapMode.Once;
		_animation.CrossFade(focus_Shoot.name);
		actuatorSource.volume = shootVolume;
		actuatorSource.PlayOneShot(shootFocus[Random.Range(0, shootFocus.Length)]);
		yield return new WaitForSeconds(0.04f);
		focusProjectileParticle.SetActive(true);

		RaycastHit hit;
		// Viewport (0.5, 0.5) is the screen centre, and z of 0 puts the origin at the camera's
		// position. The ray follows the camera's forward axis with no length limit.
		Vector3 rayOrigin = thisCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
		hitObj = null;
		hitPos = Vector3.zero;

		if (Physics.Raycast(rayOrigin, thisCam.transform.forward, out hit, Mathf.Infinity))
		{
			hitObj = hit.collider.gameObject;
			hitPos = hit.point;
			var hitDis = Vector3.Distance(hitPos, transform.position);
			// Models a projectile moving 60 units per second, measured from this object's
			// position. For example, a hit 30 units away shows its effect after 0.5 s. With no
			// hit, nothing is spawned.
			var travelDelay = hitDis / 60;
			// Note: The "GameObject fHit" needs to be created AFTER hit connects. If you do it right away, the Spawn Hit Effect does not appear right.
			Invoke("ShowProjectileCollision", travelDelay);
		}
	}

	private IEnumerator Focus_FlashParticleDeactivate()
	{
		yield return new WaitForSeconds(0.45f);
		focus_flash.SetActive(true);
		// GameManager.flashing is true for exactly the 1 s the flash object is active.
		GameManager.flashing = true;
		yield return new WaitForSeconds(1.0f);
		focus_flash.SetActive(false);
		GameManager.flashing = false;
		canFlash = true;
		StopCoroutine("Focus_FlashParticleDeactivate");
	}

	/// <summary>
	/// Uses the same latch logic as the Move branch of UseActuatorLogic, but makes rotating the
	/// active GameManager flag instead of moving.
	/// </summary>
	private void Move_UseRotation()
	{
		GameManager.canCrouch = false;
		GameManager.canRun = false;
		GameManager.canJump = false;
		GameManager.moving = false;
		GameManager.focusing = false;
		GameManager.rotating = true;

		if (canActiveMove && !moveActive)
		{
			canActiveMove = false;
			StartCoroutine(Move_Activate());
		}
		if (!canActiveMove && moveActive)
		{
			moveParticle.SetActive(true);
			actuatorLoopMove.DOFade(moveLoopVolume, 0.3f);
			_animation.wrapMode = WrapMode.Loop;
			_animation.CrossFade(move_Moving.name);
		}
	}

	private IEnumerator Move_Activate()
	{
		_animation.wrapMode = WrapMode.Once;
		_animation.CrossFade(move_Activate.name);
		actuatorSource.volume = moveStartVolume;
		actuatorSource.PlayOneShot(moveStart[Random.Range(0, moveStart.Length)]);
		// moveActive becomes true only after the full activation clip, and that lets later use
		// calls switch to the moving loop.
		yield return new WaitForSeconds(move_Activate.length);
		moveActive = true;
	}

	private IEnumerator Time_LaunchSphere()
	{
		// Launches nothing while a sphere exists. Otherwise it plays the active clip and sound,
		// then spawns the sphere 0.2 s later.
		if (timeSphere_currentSphere == null)
		{
			_animation.wrapMode = WrapMode.Once;
			_animation.CrossFade(time_Active.name);
			actuatorSource.volume = shootVolume;
			actuatorSource.PlayOneShot(shootTime[Random.Range(0, shootTime.Length)]);
			yield return new WaitForSeconds(0.2f);
			StartCoroutine("ShowTimeParticle");
			timeSphere_currentSphere = Instantiate(timeSphere, timeSphere_LaunchPoint.position, timeSphere_LaunchPoint.rotation);
			// The sphere gets its behaviour component at runtime and is handed the expanding
			// prefab. The prefab needs a Collider and a Rigidbody, and this object needs a
			// CharacterController, or these lines throw.
			timeSphere_currentSphere.AddComponent<TimeTest_TimeSphereScript>();
			timeSphere_currentSphere.GetComponent<TimeTest_TimeSphereScript>().epandGranade = timeSphere_Expanding;
			Physics.IgnoreCollision(timeSphere_currentSphere.GetComponent<Collider>(), gameObject.GetComponent<CharacterController>());
			// Launch velocity is local (0, 0.6, 1) scaled by timeSphere_LaunchForce, turned into
			// world space by the launch point, plus the player's current velocity. With force 10
			// that is local (0, 6, 10), about 11.7 units per second, aimed up and forward.
			timeSphere_currentSphere.GetComponent<Rigidbody>().velocity += timeSphere_LaunchPoint.TransformDirection(new Vector3(0f, 0.6f, 1f) * timeSphere_LaunchForce) + gameObject.GetComponent<CharacterController>().velocity;
		}
	}

	private IEnumerator ShowTimeParticle()
	{
		time_Particle.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		time_Particle.SetActive(false);
	}

	private IEnumerator UseTimeActuator_RestoreIdle()
	{
		// Returns to the idle loop once the active clip has played its full length.
		yield return new WaitForSeconds(time_Active.length);
		_animation.wrapMode = WrapMode.Loop;
		_animation.CrossFade(time_Idle.name);
	}

	/// <summary>
	/// Toggles between raised and lowered. While a tween runs, isActuatorUp is -1 and calls are
	/// ignored, and the completion callback writes the final state. The loop sound fades to 0.03
	/// when raised and to silence when lowered.
	/// </summary>
	public void ShowHideActuator()
	{
		if (isActuatorUp == 1)
		{
			isActuatorUp = -1;
			_transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
			actuatorLoopSource.DOFade(0, showHideIn);
		}
		else if (isActuatorUp == 0)
		{
			isActuatorUp = -1;
			_transform.DOLocalMoveY(showPos, showHideIn).OnComplete(() => OnCompleteShowHide(1));
			actuatorLoopSource.DOFade(0.03f, showHideIn);
		}
	}
	public void HideActuator() // This is a reduced version so it can be used by other methods like in GameManager.
	{
		// The hide is skipped only when moving and focusing are both set. DOKill stops a raise
		// already running on _transform, so this hide overrides it.
		if (!GameManager.moving || !GameManager.focusing)
		{
			isActuatorUp = -1;
			_transform.DOKill();
			_transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
			actuatorLoopSource.DOFade(0, showHideIn);
		}
	}
	/// <summary>
	/// Final step of every raise or lower. A lower ends with no mode, so use input stops and the
	/// next equip press raises the tool again.
	/// </summary>
	private void OnCompleteShowHide(int endValue)
	{
		isActuatorUp = endValue;
		if (endValue == 0) 
		{
			_actuatorMode = ActuatorMode.None;
			GameManager.equippedActuator = "none";
		}
	}
}

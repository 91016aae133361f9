/*
 * Runs a two-mode hand tool (focus shots and flashes, or move and rotate) from gamepad or keyboard
 * and mouse input, and reports its state through static GameManager flags. Update reads input each
 * frame and calls the equip coroutine, the use and stop methods, and the flash and rotation
 * methods. isActuatorUp tracks the raise and lower tweens, and _actuatorMode picks which branch
 * handles input. Timed coroutines and an Invoke sequence the animations, sounds, particles and the
 * raycast hit, so most actions finish over several frames rather than at once.
 */
using DG.Tweening;
using UnityEngine;

public class W02_ActuatorManager : MonoBehaviour
{
    /// <summary>
    /// Transition holds while a mode-swap clip plays and makes Update skip all input; None is set
    /// only once a lowering tween has finished.
    /// </summary>
    private enum ActuatorMode : int
    {
        Focus = 0,
        Move = 1,
        Transition = 2,
        None = 3,
    }
    
    /// <summary>
    /// The focus shot's ray starts at this camera's viewport center and runs along its forward
    /// axis.
    /// </summary>
    public Camera thisCam;
    /// <summary>
    /// Spawned at the ray's hit point when the delayed collision fires.
    /// </summary>
    public GameObject focusHit;
    [Header("Weapon Actuator")]
    public vp_FPWeapon actWeapon;
    [Header("Position Info")]
    [HideInInspector]
    public Transform _transform;
    /// <summary>
    /// Local Y that _transform tweens to when lowered; showPos is the raised target.
    /// </summary>
    public float hidePos;
    [Header("Generic Animation Stuff")]
    public Animation _animation;
    public AnimationClip generic_Interaction;
    [Header("Transition Animation Stuff")]
    public AnimationClip focusToMove;
    public AnimationClip moveToFocus;
    [Header("Focus Animation Stuff")]
    public AnimationClip focus_Idle;
    public AnimationClip focus_Shoot;
    public AnimationClip focus_Flash;
    [Header("Move Animation Stuff")]
    public AnimationClip move_Idle;
    public AnimationClip move_Activate;
    public AnimationClip move_Moving;
    [Header("Actuator Focus Particles")]
    public GameObject focus_flash;
    [Header("Actuator Move Particles")]
    public GameObject moveParticle;
    [Header("Projectile Stuff")]
    public GameObject focusProjectileObj;
    public GameObject focusProjectileParticle;
    public Transform focusProjectileTrans;
    [Header("Actuator AudioSources")]
    public AudioSource actuatorLoopSource;
    public AudioSource actuatorLoopMove;
    public AudioSource actuatorSource;
    public AudioSource actuatorSourceTransition;
    [Header("Actuator AudioClips")]
    public AudioClip baseInteractionClip;
    public AudioClip[] shootFocus;
    public AudioClip[] shootFlash;
    public AudioClip[] moveStart;
    public AudioClip[] moveEnd;
    public AudioClip toMove;
    public AudioClip toFocus;
    [Header("Equip UI")]
    public RectTransform equipFocus;
    public RectTransform equipMove;
    public RectTransform equipedUI;
    
    /// <summary>
    /// 0 = lowered, 1 = raised, -1 = a show/hide tween is running; use input is read only at 1, and
    /// equip presses do nothing but refresh equippedActuator at -1.
    /// </summary>
    private int isActuatorUp;
    private ActuatorMode _actuatorMode;
    /// <summary>
    /// Latch so holding L2 fires only one flash; it is cleared when both triggers are released.
    /// </summary>
    private bool doneFlash;
    /// <summary>
    /// Becomes true only after the Move_Activate clip has finished; together with canActiveMove it
    /// lets activation start just once per press.
    /// </summary>
    private bool moveActive;
    /// <summary>
    /// Makes the equip UI hide, and the restore of crouch, run and jump, happen once when the
    /// shoulder button is released.
    /// </summary>
    private bool padEquipShown;
    
    public float showPos = 0.38f;
    public float showHideIn = 0.5f;
    private float defPos;
    [Header("Actuator Volumes")]
    public float baseVolume = 1f;
    public float shootVolume = 1f;
    public float flashVolume = 1f;
    public float moveStartVolume = 1f;
    public float moveLoopVolume = 1f;
    public float toFocusVolume = 1f;
    public float toMoveVolume = 1f;
    private Color halfColor = new Color(1f, 1f, 1f, 0.5f);
    private Color fulLColor = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// False from the start of activation until a stop call resets it, so activation cannot be
    /// restarted every frame while the input is held.
    /// </summary>
    private bool canActiveMove = true;
    /// <summary>
    /// Cleared for the whole flash sequence, about 1.45 s (0.45 + 1), so a new flash can't begin
    /// before the last one ends.
    /// </summary>
    private bool canFlash = true;
    /// <summary>
    /// Shared with ShowProjectileCollision, which reads them when its Invoke fires, so they hold
    /// the latest shot's result.
    /// </summary>
    private Vector3 hitPos = Vector3.zero;
    private GameObject hitObj;
    
    /// <summary>
    /// Requires a HandCamera object in the scene; each direct child is checked by name, and if
    /// several match, the last one found becomes _transform.
    /// </summary>
    private void Start()
    {
        padEquipShown = false;
        isActuatorUp = 0;
        _actuatorMode = ActuatorMode.None;
        foreach (Transform trans in GameObject.Find("HandCamera").GetComponent<Transform>())
        {
            if (trans.name == "W02_Actuator_WeaponTransform")
            {
                _transform = trans;
            }
        }
    }
    
    private void Update()
    {
        // All input is ignored during a mode-swap transition, so the equip UI stays shown until
        // the transition ends, even if the pad button is released in the meantime.
        if (GameManager.canBeControlled && GameManager.canBeMoved && _actuatorMode != ActuatorMode.Transition)
        {
            // Gamepad stuff
            if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
            {
                // The gamepad branch runs when the concatenated joystick names are non-empty or on
                // Android; holding button 4 with R2 released scales in the equip UI and blocks
                // crouch, run and jump while a choice is made.
                if (Input.GetKey(KeyCode.JoystickButton4) && Input.GetAxis("Shield_R2") == 0f)
                {
                    padEquipShown = true;
                    
                    equipFocus.DOScale(0.8f, 0.25f);
                    equipMove.DOScale(0.8f, 0.25f);
                    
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
                }
                
                // Release of button 4: current UI tweens are killed first so the scale-down isn't
                // fought by a running scale-up.
                if (!Input.GetKey(KeyCode.JoystickButton4) && padEquipShown)
                {
                    padEquipShown = false;
                    
                    DG.Tweening.DOTween.Kill(equipFocus);
                    DG.Tweening.DOTween.Kill(equipMove);
                    
                    equipFocus.DOScale(0.0f, 0.25f);
                    equipMove.DOScale(0.0f, 0.25f);
                    
                    GameManager.canCrouch = true;
                    GameManager.canRun = true;
                    GameManager.canJump = true;
                }
                
                // Number keys still equip in the gamepad branch, but only while R2 isn't pressed.
                if (Input.GetAxis("Shield_R2") == 0)
                {
                    // Keyboard equip
                    if (Input.GetKeyUp(KeyCode.Alpha1))
                    {
                        StartCoroutine(EquipButtonsLogic(ActuatorMode.Focus, focus_Idle));
                    }
                
                    if (Input.GetKeyUp(KeyCode.Alpha2))
                    {
                        StartCoroutine(EquipButtonsLogic(ActuatorMode.Move, move_Idle));
                    }
                }
                
                // isActuatorUp only ever holds 0, 1 or -1, so this means fully raised.
                if (isActuatorUp != 0 && isActuatorUp != -1)
                {
                    // use actuators
                    if (Input.GetAxis("Shield_R2") > 0f)
                    {
                        // A new focus shot waits until the one-shot flash and shoot clips have
                        // stopped; Move is called every frame the trigger is held.
                        if (_actuatorMode == ActuatorMode.Focus &&
                            !_animation.IsPlaying(focus_Flash.name) &&
                            !_animation.IsPlaying(focus_Shoot.name))
                        {
                            UseActuatorLogic();
                        }
    
                        if (_actuatorMode == ActuatorMode.Move)
                        {
                            UseActuatorLogic();
                        }
                    }
                
                    // gamepad flash and movement
                    if (Input.GetAxis("Shield_L2") > 0f)
                    {
                        if (_actuatorMode == ActuatorMode.Focus)
                        {
                            // Without this latch, Focus_UseFlash would be retried every frame L2
                            // stays down.
                            if (!doneFlash)
                            {
                                doneFlash = true;
                                Focus_UseFlash();
                            }
                        }
                        else if (_actuatorMode == ActuatorMode.Move)
                        {
                            Move_UseRotation();
                        }
                    }

                    // stop shooting or moving
                    if (Input.GetAxis("Shield_L2") == 0f &&
                        Input.GetAxis("Shield_R2") == 0f)
                    {
                        // Focus: the stop call runs once, when doneFlash or focusing is set,
                        // rather than every frame.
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
                        
                            // flash to hide
                            if (_animation.IsPlaying(focus_Flash.name) &&
                                _animation[focus_Flash.name].time >= 0.75f)
                            {
                                // Flash and shoot clips use WrapMode.Default and play once; when
                                // they reach 0.75 s and 0.4 s, the looping idle fades back in.
                                _animation.wrapMode = WrapMode.Loop;
                                _animation.CrossFade(focus_Idle.name);
                            }
                        
                            // shoot to hide
                            if (_animation.IsPlaying(focus_Shoot.name) &&
                                _animation[focus_Shoot.name].time >= 0.4f)
                            {
                                _animation.wrapMode = WrapMode.Loop;
                                _animation.CrossFade(focus_Idle.name);
                            }
                        }
                    
                        // With both triggers released in Move mode, this runs every frame, so idle
                        // and the loop fade-out are reapplied each frame.
                        if (_actuatorMode == ActuatorMode.Move)
                        {
                            UseActuatorLogic_StopLoop();
                        }
                    }
                }
            }
            // Now keyboard
            else
            {
                // Keyboard equip
                if (!Input.GetKey(KeyCode.Mouse0) &&
                    !_animation.IsPlaying(focus_Flash.name) &&
                    !_animation.IsPlaying(focus_Shoot.name))
                {
                    // Keyboard equip is blocked while firing and while a flash or shoot clip
                    // plays.
                    if (Input.GetKeyUp(KeyCode.Alpha1))
                    {
                        StartCoroutine(EquipButtonsLogic(ActuatorMode.Focus, focus_Idle));
                    }
                
                    if (Input.GetKeyUp(KeyCode.Alpha2))
                    {
                        StartCoroutine(EquipButtonsLogic(ActuatorMode.Move, move_Idle));
                    }
                }
                
                if (isActuatorUp != 0 && isActuatorUp != -1)
                {
                    // use actuators
                    // left mouse
                    if (Input.GetKey(KeyCode.Mouse0))
                    {
                        // The left mouse button takes priority: if it is held, the right-button
                        // checks below are skipped this frame.
                        if (_actuatorMode == ActuatorMode.Focus &&
                            !_animation.IsPlaying(focus_Flash.name) &&
                            !_animation.IsPlaying(focus_Shoot.name))
                        {
                            UseActuatorLogic();
                        }
    
                        if (_actuatorMode == ActuatorMode.Move)
                        {
                            UseActuatorLogic();
                        }
                    }
                    // right mouse - rotation on the move actuator
                    else if (Input.GetKey(KeyCode.Mouse1) && _actuatorMode == ActuatorMode.Move)
                    {
                        // Holding the right button rotates in Move mode; in Focus mode the flash
                        // fires on the right button's release, not its press.
                        Move_UseRotation();
                    }
                    // release right mouse - flash or stop using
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
                      
                    // back to idle after flashing or shooting
                    if (_actuatorMode == ActuatorMode.Focus)
                    {
                        // flash to hide
                        if (_animation.IsPlaying(focus_Flash.name) &&
                            _animation[focus_Flash.name].time >= 0.75f)
                        {
                            // The return to idle runs every frame here, whatever the button state;
                            // in the gamepad branch it runs only when both triggers are released.
                            _animation.wrapMode = WrapMode.Loop;
                            _animation.CrossFade(focus_Idle.name);
                        }
                        
                        // shoot to hide
                        if (_animation.IsPlaying(focus_Shoot.name) &&
                            _animation[focus_Shoot.name].time >= 0.4f)
                        {
                            _animation.wrapMode = WrapMode.Loop;
                            _animation.CrossFade(focus_Idle.name);
                        }
                    }
                    
                    
                    
                    // Releasing the left button clears focusing, so the next press can fire again,
                    // because UseActuatorLogic fires only while focusing is false.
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
                        {
                            UseActuatorLogic_StopLoop();
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Raises the tool when lowered, lowers it when the same mode is picked again, and swaps modes
    /// with a timed transition when a different one is picked. A press during a show/hide tween
    /// (-1) changes nothing except the equippedActuator refresh at the end.
    /// </summary>
    private System.Collections.IEnumerator EquipButtonsLogic(ActuatorMode thisActMode, AnimationClip aniToPlay)
    {
        // actuator goes up
        if (isActuatorUp != -1 && isActuatorUp == 0)
        {
            // goes UP
            ShowHideActuator();
            // The mode is set at once even though the raise tween is still running, so the idle
            // clip plays during the rise.
            _actuatorMode = thisActMode;
            _animation.wrapMode = WrapMode.Loop;
            _animation.CrossFade(aniToPlay.name);
        }
        // actuator already up
        else if (isActuatorUp == 1)
        {
            // actuator changes mode
            if (_actuatorMode != thisActMode)
            {
                // was focus, now changes to move
                if (_actuatorMode == ActuatorMode.Focus && thisActMode == ActuatorMode.Move)
                {
                    // Transition makes Update ignore input until the clip's length has elapsed and
                    // the new mode is set below.
                    _actuatorMode = ActuatorMode.Transition;
                    
                    _animation.wrapMode = WrapMode.Default;
                    _animation.CrossFade(focusToMove.name);
                    
                    // AUDIO Variation on focus to move transition
                    actuatorSourceTransition.volume = toMoveVolume;
                    actuatorSourceTransition.PlayOneShot(toMove);
                    
                    // The coroutine resumes after the full clip length, so the new idle starts
                    // only once the swap animation has had time to finish.
                    yield return new WaitForSeconds(focusToMove.length);
                }
                
                // was move, now changes to focus
                if (_actuatorMode == ActuatorMode.Move && thisActMode == ActuatorMode.Focus)
                {
                    _actuatorMode = ActuatorMode.Transition;
                    
                    _animation.wrapMode = WrapMode.Default;
                    _animation.CrossFade(moveToFocus.name);
                    
                    // AUDIO Variation on move to focus transition
                    actuatorSourceTransition.volume = toFocusVolume;
                    actuatorSourceTransition.PlayOneShot(toFocus);
                    
                    yield return new WaitForSeconds(moveToFocus.length);
                }
                
                // plays the new mode's "idle" animation
                _actuatorMode = thisActMode;
                // If the old mode was neither Focus nor Move, no transition runs and the new idle
                // starts at once.
                _animation.wrapMode = WrapMode.Loop;
                _animation.CrossFade(aniToPlay.name);
            }
            else if (_actuatorMode == thisActMode)
            {
                // Same mode picked again: this lowers the tool, and _actuatorMode becomes None
                // only when the tween finishes.
                ShowHideActuator();
            }
        }

        // Runs on every path and names the tool's own mode, so a press ignored during a slide
        // leaves it, and a lowering press keeps the mode until the hide tween clears it.
        if (_actuatorMode == ActuatorMode.Focus)
        {
            GameManager.equippedActuator = "focus";
        }
        
        if (_actuatorMode == ActuatorMode.Move)
        {
            GameManager.equippedActuator = "move";
        }
        
        if (_actuatorMode == ActuatorMode.None)
        {
            GameManager.equippedActuator = "none";
        }
    }
    
    /// <summary>
    /// Called every frame while the use input is held. Focus fires once per press; Move starts
    /// activation on the first call and loops the moving effects once activation is done.
    /// </summary>
    private void UseActuatorLogic()
    {
        if (_actuatorMode == ActuatorMode.Focus)
        {
            // focusing stays true until release, so holding fires a single shot, and no shot fires
            // while the projectile particle object is still active.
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
            
            // First frame of a press: the activation clip starts; frames during the clip match
            // neither condition and do nothing.
            if (canActiveMove && !moveActive)
            {
                canActiveMove = false;
                StartCoroutine(Move_Activate());
            } 
            
            // After activation, the particle, loop-sound fade and moving clip are reapplied every
            // frame the input is held.
            if (!canActiveMove && moveActive)
            {
                moveParticle.SetActive(true);
                actuatorLoopMove.DOFade(moveLoopVolume, 0.30f);
                
                _animation.wrapMode = WrapMode.Loop;
                _animation.CrossFade(move_Moving.name);
            }
        }
    }
    
    /// <summary>
    /// Resets all use flags and the activation latch so the next press starts from activation; only
    /// Move mode also restores movement abilities and returns to idle.
    /// </summary>
    private void UseActuatorLogic_StopLoop()
    {
        GameManager.moving = false;
        GameManager.focusing = false;
        GameManager.rotating = false;
        moveActive = false;
        canActiveMove = true;
        
        if (_actuatorMode == ActuatorMode.Focus)
        {
        }
        else if (_actuatorMode == ActuatorMode.Move)
        {
            // Crouch, run and jump are restored.
            GameManager.canCrouch = true;
            GameManager.canRun = true;
            GameManager.canJump = true;
            
            moveParticle.SetActive(false);
            actuatorLoopMove.DOFade(0f, 0.30f);
            actuatorSource.volume = moveStartVolume;
            
            _animation.wrapMode = WrapMode.Loop;
            _animation.CrossFade(move_Idle.name);
        }
    }
    
    /// <summary>
    /// Starts the flash sequence only when no flash is active here or elsewhere
    /// (GameManager.flashing).
    /// </summary>
    private void Focus_UseFlash()
    {
        if (!GameManager.flashing && canFlash)
        {
            canFlash = false;
            
            _animation.wrapMode = WrapMode.Default;
            _animation.CrossFade(focus_Flash.name);
            
            actuatorSource.volume = flashVolume;
            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // Length-1 can be picked; an empty array would throw here.
            actuatorSource.PlayOneShot(shootFlash[Random.Range(0, shootFlash.Length)]);
            // Started by name, which is the form that StopCoroutine(string) can stop.
            StartCoroutine("Focus_FlashParticleDeactivate");
        }
    }
    
    /// <summary>
    /// Plays the shot, waits 0.04 s, then raycasts from screen center and schedules the hit effect
    /// with a delay based on distance. If the ray hits nothing, no effect or message follows.
    /// </summary>
    private System.Collections.IEnumerator Focus_ShootProjectile()
    {
        _animation.wrapMode = WrapMode.Default;
        _animation.CrossFade(focus_Shoot.name);
        
        actuatorSource.volume = shootVolume;
        actuatorSource.PlayOneShot(shootFocus[Random.Range(0, shootFocus.Length)]);
        
        yield return new WaitForSeconds(0.04f);

        focusProjectileParticle.SetActive(true);
        
        // A viewport z of 0 puts the ray origin at the camera position.
        Vector3 rayOrigin = thisCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));

        hitObj = null;
        hitPos = Vector3.zero;

        RaycastHit hit;

        if (Physics.Raycast(rayOrigin, thisCam.transform.forward, out hit, Mathf.Infinity))
        {
            hitObj = hit.collider.gameObject;
            hitPos = hit.point;
        
            float thisDist = Vector3.Distance(hitPos, transform.position);
            // The delay assumes a projectile speed of 60 units per second, measured from this
            // object rather than the camera: 30 units gives 0.5 s.
            float speedTimeDelay = thisDist/60f;
            
            Invoke("ShowProjectileCollision", speedTimeDelay);
        }
    }
    
    private void ShowProjectileCollision()
    {
        var explosion = Object.Instantiate(focusHit, hitPos, Quaternion.identity);
        // The hit object gets OnFocus if it has a receiver; otherwise the call is silently
        // ignored.
        hitObj.SendMessage("OnFocus", SendMessageOptions.DontRequireReceiver);
    }
    
    /// <summary>
    /// Turns on the flash effect and GameManager.flashing 0.45 s after the press, keeps them on for
    /// 1 s, then clears them and allows the next flash.
    /// </summary>
    private System.Collections.IEnumerator Focus_FlashParticleDeactivate()
    {
        yield return new WaitForSeconds(0.45f);
        
        focus_flash.SetActive(true);
        GameManager.flashing = true;
        
        yield return new WaitForSeconds(1f);
        
        focus_flash.SetActive(false);
        GameManager.flashing = false;
        canFlash = true;
        
        StopCoroutine("Focus_FlashParticleDeactivate");
    }
    
    /// <summary>
    /// Same activation and looping pattern as Move in UseActuatorLogic, but it marks rotating
    /// instead of moving.
    /// </summary>
    private void Move_UseRotation()
    {
        GameManager.canCrouch = false;
        GameManager.canRun = false;
        GameManager.canJump = false;
        
        GameManager.moving = false;
        GameManager.focusing = false;
        GameManager.rotating = true;
        
        // Shares canActiveMove and moveActive with UseActuatorLogic, so switching between move and
        // rotate inputs doesn't restart activation.
        if (canActiveMove && !moveActive)
        {
            canActiveMove = false;
            StartCoroutine(Move_Activate());
        } 
            
        if (!canActiveMove && moveActive)
        {
            moveParticle.SetActive(true);
            actuatorLoopMove.DOFade(moveLoopVolume, 0.30f);
            _animation.wrapMode = WrapMode.Loop;
            _animation.CrossFade(move_Moving.name);
        }
    }
    
    /// <summary>
    /// Plays the one-shot activation clip with a random start sound, and sets moveActive only after
    /// the clip's full length.
    /// </summary>
    private System.Collections.IEnumerator Move_Activate()
    {
        _animation.wrapMode = WrapMode.Default;
        _animation.CrossFade(move_Activate.name);
        
        actuatorSource.volume = moveStartVolume;
        actuatorSource.PlayOneShot(moveStart[Random.Range(0, moveStart.Length)]);
        
        yield return new WaitForSeconds(move_Activate.length);
        
        moveActive = true;
    }
    
    /// <summary>
    /// Toggles between lowered and raised and does nothing while a tween is running (-1); the
    /// callback sets the final state, so there is no tween overlap to guard against here.
    /// </summary>
    public void ShowHideActuator()
    {
        if (isActuatorUp == 1)
        {
            isActuatorUp = -1;
            defPos = 0.36f;
            
            // Lowering: the loop sound fades out, and the OnComplete callback sets state 0, which
            // clears the mode.
            _transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
            actuatorLoopSource.DOFade(0f, showHideIn);
        }
        else if (isActuatorUp == 0)
        {
            isActuatorUp = -1;
            defPos = 0.00f;
            
            _transform.DOLocalMoveY(showPos, showHideIn).OnComplete(() => OnCompleteShowHide(1));
            // Raising: the loop sound fades in to a low level, and the callback sets state 1,
            // which enables use input.
            actuatorLoopSource.DOFade(0.03f, showHideIn);
        }
    }
    
    /// <summary>
    /// Forced lower, callable from outside; it runs from any state, including mid-tween, and is
    /// skipped only when GameManager reports both moving and focusing.
    /// </summary>
    public void HideActuator()
    {
        if (!GameManager.moving || !GameManager.focusing)
        {
            isActuatorUp = -1;
        
            // Kills any raise or lower tween in progress so its OnComplete can't set state 1 after
            // this hide.
            _transform.DOKill();
            _transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
            actuatorLoopSource.DOFade(0f, showHideIn);
        }
    }
    
    /// <summary>
    /// The final step of every show or hide tween; only here does the state leave -1.
    /// </summary>
    private void OnCompleteShowHide(int endValue)
    {
        isActuatorUp = endValue;
        
        if (endValue == 0)
        {
            // Mode and equippedActuator are cleared only when the tool is fully down, so a
            // lowering tool keeps its mode until the tween ends.
            _actuatorMode = ActuatorMode.None;
            GameManager.equippedActuator = "none";
        }
    }
}

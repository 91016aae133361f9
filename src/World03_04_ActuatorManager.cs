/*
 * Drives a first-person hand tool with three modes: it slides the tool between two local
 * positions, plays its clips, particles and sounds, and updates the equip UI. Update reads gamepad
 * or keyboard input each frame. Equip requests go through EquipButtonsLogic, which calls
 * ShowHideActuator, and use requests go through UseActuatorLogic and UseActuatorLogic_StopLoop.
 * isActuatorUp, _actuatorMode and isActive hold the shared state: use input is read only while the
 * tool is fully up, and the Focus and Move loops run only after ActivateMoveFocus has waited out
 * the activation clip. Results go out through static GameManager flags such as moving, focusing,
 * equippedActuator and the movement permissions.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class World03_04_ActuatorManager : MonoBehaviour
{
    /// <summary>
    /// None means no mode is equipped: Start sets it, and OnCompleteShowHide sets it again whenever
    /// a slide down finishes.
    /// </summary>
    enum ActuatorMode
    {
        Focus,
        Move,
        Time,
        None
    }

    /// <summary>
    /// The object slid between showPos and hidePos with local-space tweens, so both positions are
    /// relative to its parent.
    /// </summary>
    [Header("Position Info")]
    public Transform _transform;
    public Vector3 showPos;
    public Vector3 hidePos;

    /// <summary>
    /// Legacy Animation component; clips are played by name, so each clip assigned below must also
    /// be in this component's clip list.
    /// </summary>
    [Header("Generic Animation Stuff")]
    public Animation _animation;
    public AnimationClip generic_Interaction;

    [Header("Focus Animation Stuff")]
    public AnimationClip focus_Idle;
    public AnimationClip focus_Active;
    public AnimationClip focus_Active_Loop;

    [Header("Move Animation Stuff")]
    public AnimationClip move_Idle;
    public AnimationClip move_Active;
    public AnimationClip move_Active_Loop;

    [Header("Time Animation Stuff")]
    public AnimationClip time_Idle;
    public AnimationClip time_Active;

    [Header("Common Particles")]
    public GameObject blurParticle;

    [Header("Actuator Focus Particles")]
    public GameObject focus_lightbeam;
    public GameObject focus_lightFlash;

    [Header("Actuator Move Particles")]
    public GameObject move_Particle;

    [Header("Actuator Time Particles")]
    public GameObject time_Particle;

    [Header("Actuator AudioSources")]
    public AudioSource actuatorLoopSource;
    public AudioSource actuatorLoopFocus;
    public AudioSource actuatorSource;

    [Header("Actuator AudioClips")]
    public AudioClip transitionPower;
    public AudioClip useMoveClip;     //WHEN MOVE IS ACTIVATED
    public AudioClip baseInteractionClip; //WHEN HOVER A INTERACTIVE OBJECT
    /// <summary>
    /// One clip is picked at random on each focus flash; the array must hold at least one clip,
    /// because an empty array still makes the lookup use index 0.
    /// </summary>
    public AudioClip[] triggerFocus;

    [Header("Equip UI")]
    public RectTransform equipedUI; //UI SHOWING WHICH ACTUATOR IS BEING USED
    public RectTransform equipFocus;
    public RectTransform equipMove;
    public RectTransform equipTime;

    [Header("Equip UI Image")]
    public Image equipedUI_Image; //IMAGE USED TO TICK THE ACTUATOR USED
    public Image equipFocusImage;
    public Image equipMoveImage;
    public Image equipTimeImage;

    [Header("Equip UI Sprite")]
    public Sprite sprite_Focus;
    public Sprite sprite_Move;
    public Sprite sprite_Time;

    [Header("Time Sphere Launcher Stuff")]
    public GameObject timeSphere;
    public GameObject timeSphere_Expanding;
    public Transform timeSphere_LaunchPoint;
    public Collider clothCollider;
    /// <summary>
    /// The sphere in flight; while it is not null, no other sphere can be launched.
    /// </summary>
    [HideInInspector]
    public GameObject timeSphere_currentSphere;
    /// <summary>
    /// Duration in seconds of the slide tween in both directions.
    /// </summary>
    public float showHideIn = 0.5f;
    public float timeSphere_LaunchForce = 10.0f;

    /// <summary>
    /// Slide state: 0 down, 1 up, -1 while a slide tween runs; equip and use input is ignored
    /// during -1.
    /// </summary>
    int isActuatorUp;

    ActuatorMode _actuatorMode;
    /// <summary>
    /// Becomes true only when ActivateMoveFocus finishes waiting out the activation clip; from then
    /// on, held input runs the Focus or Move loop each frame.
    /// </summary>
    bool isActive;
    /// <summary>
    /// Keeps the move sound to one play per activation; cleared on release.
    /// </summary>
    bool shownMove;

    /// <summary>
    /// Edge latch for the analog trigger: set on the first frame the trigger is above zero, so the
    /// one-shot use runs once per pull, and cleared when the trigger returns to zero.
    /// </summary>
    bool canPlayActive;

    private void Start()
    {
        // The tool starts down with no mode, so the first equip press slides it up.
        isActuatorUp = 0;
        _actuatorMode = ActuatorMode.None;
        isActive = false;
    }

    private void Update()
    {
        // A connected gamepad switches the whole scheme to pad input; the keyboard branch below
        // only runs when no joystick name is reported (a disconnected pad leaves an empty one).
        if (string.Concat(Input.GetJoystickNames()).Length > 0)
        {
            // The menu opens only while the menu button is held and the trigger is fully released;
            // movement is locked while it is open, and the equip buttons pick a mode when
            // released.
            if (Input.GetKey(GameManager.static_showActuatorMenu_Pad) && Input.GetAxisRaw("RightTrigger") == 0)
            {
                equipFocus.DOScale(0.8f, 0.25f);
                equipMove.DOScale(0.8f, 0.25f);
                equipTime.DOScale(0.8f, 0.25f);

                GameManager.canCrouch = false;
                GameManager.canRun = false;
                GameManager.canJump = false;

                if (Input.GetKeyUp(GameManager.static_equipFocus_Pad))
                {
                    EquipButtonsLogic(ActuatorMode.Focus, focus_Idle);
                }

                if (Input.GetKeyUp(GameManager.static_equipMove_Pad))
                {
                    EquipButtonsLogic(ActuatorMode.Move, move_Idle);
                }

                if (Input.GetKeyUp(GameManager.static_equipTime_Pad))
                {
                    EquipButtonsLogic(ActuatorMode.Time, time_Idle);
                }
            }

            // Releasing the menu button closes it and gives movement back, whether or not a mode
            // was picked.
            if (Input.GetKeyUp(GameManager.static_showActuatorMenu_Pad))
            {
                equipFocus.DOScale(0.0f, 0.25f);
                equipMove.DOScale(0.0f, 0.25f);
                equipTime.DOScale(0.0f, 0.25f);

                GameManager.canCrouch = true;
                GameManager.canRun = true;
                GameManager.canJump = true;
            }
        

            // Given the values isActuatorUp takes, this means the tool is fully up.
            if (isActuatorUp != 0 && isActuatorUp != -1)
            {
                // Held trigger: once active, Focus and Move run their loop every frame; before
                // that, the latch lets one call start the activation or, in Time mode, launch a
                // sphere, unless the Time active clip is still playing.
                if (Input.GetAxisRaw("RightTrigger") > 0)
                {
                    if (isActive)
                    {
                        if (_actuatorMode == ActuatorMode.Focus || _actuatorMode == ActuatorMode.Move)
                        {
                            UseActuatorLogic();
                        }
                    }
                    else if (!canPlayActive)
                    {
                        canPlayActive = true;

                        if (!_animation.IsPlaying(time_Active.name))
                        {
                            UseActuatorLogic();
                        }
                    }
                }

                // Trigger released: a visible beam or move particle marks a running Focus or Move
                // use, which is stopped and its latch cleared; in Time mode only the latch is
                // cleared, so the next pull can launch again.
                if (Input.GetAxisRaw("RightTrigger") == 0)
                {
                    if (focus_lightbeam.activeSelf || move_Particle.activeSelf)
                    {
                        canPlayActive = false;

                        if (_actuatorMode == ActuatorMode.Focus || _actuatorMode == ActuatorMode.Move)
                        {
                            isActive = false;
                            UseActuatorLogic_StopLoop();
                        }
                    }

                    if (_actuatorMode == ActuatorMode.Time)
                    {
                        canPlayActive = false;
                    }
                }
            } 
        }
        else
        {
            // Number keys only equip while E is not held, so the mode cannot change mid-use.
            if (!Input.GetKey(KeyCode.E))
            {
                if (Input.GetKeyUp(KeyCode.Alpha1))
                {
                    EquipButtonsLogic(ActuatorMode.Focus, focus_Idle);
                }

                if (Input.GetKeyUp(KeyCode.Alpha2))
                {
                    EquipButtonsLogic(ActuatorMode.Move, move_Idle);
                }

                if (Input.GetKeyUp(KeyCode.Alpha3))
                {
                    EquipButtonsLogic(ActuatorMode.Time, time_Idle);
                }
            }


            if (isActuatorUp != 0 && isActuatorUp != -1)
            {
                // Held E drives the Focus or Move loop only after activation has finished.
                if (Input.GetKey(KeyCode.E))
                {
                    if (isActive)
                    {
                        if (_actuatorMode == ActuatorMode.Focus || _actuatorMode == ActuatorMode.Move)
                        {
                            UseActuatorLogic();
                        }
                    }
                }

                // The press itself starts activation for Focus and Move, or launches a sphere in
                // Time mode, unless the Time active clip is still playing.
                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (!_animation.IsPlaying(time_Active.name))
                    {
                        UseActuatorLogic();
                    }
                }

                // Release ends Focus or Move use; Time mode has nothing to stop.
                if (Input.GetKeyUp(KeyCode.E))
                {
                    if (_actuatorMode == ActuatorMode.Focus || _actuatorMode == ActuatorMode.Move)
                    {
                        isActive = false;
                        UseActuatorLogic_StopLoop();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a request for one mode. It is ignored during a slide. When the tool is down, it
    /// slides up and plays that mode's idle clip. When the tool is up, a different mode swaps clips
    /// in place and the same mode slides the tool down. Example: with Focus up, pressing Move plays
    /// the Move idle clip with no slide; pressing Move again slides the tool down, and the mode
    /// stays Move until the slide ends.
    /// </summary>
    void EquipButtonsLogic(ActuatorMode thisActMode, AnimationClip aniToPlay)
    {
        if (isActuatorUp != -1)
        {
            if (isActuatorUp == 0)
            {
                ShowHideActuator();

                // The mode is set at once even though the slide has only started, so the UI below
                // already shows it.
                _actuatorMode = thisActMode;
                _animation.wrapMode = WrapMode.Once;
                _animation.CrossFade(aniToPlay.name);
            }
            else if (isActuatorUp == 1)
            {
                if (_actuatorMode != thisActMode)
                {
                    _actuatorMode = thisActMode;
                    _animation.wrapMode = WrapMode.Once;
                    _animation.CrossFade(aniToPlay.name);
                }
                else if (_actuatorMode == thisActMode)
                {
                    ShowHideActuator();
                }
            }
        }

        // equippedActuator follows the tool's own mode, so a request ignored above during the slide
        // does not change it.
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

        //UI MOVES DEPENDING ON ACTUATOR EQUIPPED
        if (string.Concat(Input.GetJoystickNames()).Length > 0)
        {
            if (_actuatorMode == ActuatorMode.Focus)
            {
                equipedUI_Image.sprite = sprite_Focus;
                equipFocusImage.color = new Color(1,1,1,1);
                equipMoveImage.color = new Color(1, 1, 1, 0.5f);
                equipTimeImage.color = new Color(1, 1, 1, 0.5f);

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            if (_actuatorMode == ActuatorMode.Move)
            {
                equipedUI_Image.sprite = sprite_Move;
                equipFocusImage.color = new Color(1, 1, 1, 0.5f);
                equipMoveImage.color = new Color(1, 1, 1, 1);
                equipTimeImage.color = new Color(1, 1, 1, 0.5f);

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            if (_actuatorMode == ActuatorMode.Time)
            {
                equipedUI_Image.sprite = sprite_Time;
                equipFocusImage.color = new Color(1, 1, 1, 0.5f);
                equipMoveImage.color = new Color(1, 1, 1, 0.5f);
                equipTimeImage.color = new Color(1, 1, 1, 1);

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            // None hides the equipped indicator by scaling it to zero.
            if (_actuatorMode == ActuatorMode.None)
            {
                equipFocusImage.color = new Color(1, 1, 1, 0.5f);
                equipMoveImage.color = new Color(1, 1, 1, 0.5f);
                equipTimeImage.color = new Color(1, 1, 1, 0.5f);

                equipedUI.DOScale(0.0f, 0.25f);
                equipFocusImage.color = new Color(1, 1, 1, 0.5f);
            }
        }
        else
        {
            // Without a gamepad the menu icons are not used, so only the equipped indicator
            // changes.
            if (_actuatorMode == ActuatorMode.Focus)
            {
                equipedUI_Image.sprite = sprite_Focus;

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            if (_actuatorMode == ActuatorMode.Move)
            {
                equipedUI_Image.sprite = sprite_Move;

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            if (_actuatorMode == ActuatorMode.Time)
            {
                equipedUI_Image.sprite = sprite_Time;

                equipedUI.DOScale(0.6f, 0.25f);
                equipedUI_Image.color = new Color(1, 1, 1, 1);
            }
            if (_actuatorMode == ActuatorMode.None)
            {
                equipedUI_Image.color = new Color(1, 1, 1, 0.5f);

                equipedUI.DOScale(0.0f, 0.25f);
            }
        }
    }

    /// <summary>
    /// Runs one step of use for the current mode. Focus and Move start ActivateMoveFocus while not
    /// active and run their loop once isActive is set; Time launches a sphere and schedules the
    /// return to idle. Update calls this every frame while input is held and the tool is active, so
    /// the active branches must tolerate repeating.
    /// </summary>
    void UseActuatorLogic()
    {
        if (_actuatorMode == ActuatorMode.Focus)
        {
            if (!isActive)
            {
                // Starting the coroutine by name lets UseActuatorLogic_StopLoop cancel it with
                // StopCoroutine using the same name.
                StartCoroutine("ActivateMoveFocus");
            }
            else
            {
                // The random trigger sound and the flash play only while the flash object is
                // inactive and GameManager.focusing is false.
                if (!focus_lightFlash.activeSelf && !GameManager.focusing)
                {
                    actuatorSource.PlayOneShot(triggerFocus[Random.Range(0, triggerFocus.Length)]);
                    focus_lightFlash.SetActive(true);
                }
                _animation.wrapMode = WrapMode.Once;
                // The queued cross-fade lets the loop clip follow whatever clip is playing instead
                // of cutting it off.
                _animation.CrossFadeQueued(focus_Active_Loop.name, 0.3f);

                if (!actuatorLoopFocus.isPlaying)
                {
                    actuatorLoopFocus.Play();
                }

            }

            // Beam, blur and the focusing flag are also set on the first call, so they show during
            // activation.
            GameManager.moving = false;
            GameManager.focusing = true;
            focus_lightbeam.SetActive(true);
            blurParticle.SetActive(true);
        }
        else if (_actuatorMode == ActuatorMode.Move)
        {
            if (!isActive)
            {
                StartCoroutine("ActivateMoveFocus");
            }
            else
            {
                // Movement stays locked for the whole move loop; UseActuatorLogic_StopLoop gives
                // it back.
                GameManager.canCrouch = false;
                GameManager.canRun = false;
                GameManager.canJump = false;

                if (!shownMove)
                {
                    shownMove = true;
                    actuatorSource.PlayOneShot(useMoveClip);
                }

                move_Particle.SetActive(true);
                blurParticle.SetActive(true);

                _animation.wrapMode = WrapMode.Once;
                _animation.CrossFadeQueued(move_Active_Loop.name,0.3f);
            }

            GameManager.moving = true;
            GameManager.focusing = false;
        }
        else if (_actuatorMode == ActuatorMode.Time)
        {
            Time_LaunchSphere();

            // Idle is restored after the active clip's length even when no new sphere was
            // launched.
            StartCoroutine("UseTimeActuator_RestoreIdle");
        }
    }

    /// <summary>
    /// Ends Focus or Move use: clears both flags, returns to the idle clip and turns off the mode's
    /// effects. In Time mode it only clears the flags.
    /// </summary>
    void UseActuatorLogic_StopLoop()
    {
        // A release before the activation clip ends cancels it, so it cannot set isActive later.
        StopCoroutine("ActivateMoveFocus");
        GameManager.moving = false;
        GameManager.focusing = false;

        if (_actuatorMode == ActuatorMode.Focus)
        {
            _animation.wrapMode = WrapMode.Once;
            _animation.CrossFade(focus_Idle.name);

            focus_lightbeam.SetActive(false);
            blurParticle.SetActive(false);


            if (actuatorLoopFocus.isPlaying)
            {
                actuatorLoopFocus.Stop();
            }
        }
        else if (_actuatorMode == ActuatorMode.Move)
        {
            // Reset so the next activation plays the move sound again.
            shownMove = false;

            move_Particle.SetActive(false);

            blurParticle.SetActive(false);

            // After a move ends, crouching, running and jumping return.
            GameManager.canCrouch = true;
            GameManager.canRun = true;
            GameManager.canJump = true;

            _animation.wrapMode = WrapMode.Once;
            _animation.CrossFade(move_Idle.name);
        }
    }


    /// <summary>
    /// Waits the Time active clip's length, in scaled time, before cross-fading back to idle.
    /// </summary>
    IEnumerator UseTimeActuator_RestoreIdle()
    {
        yield return new WaitForSeconds(time_Active.length);

        _animation.wrapMode = WrapMode.Once;
        _animation.CrossFade(time_Idle.name);
    }

    /// <summary>
    /// Plays the active clip with ClampForever so it holds on its last frame, then sets isActive
    /// after the clip's length; held input waits on this delay.
    /// </summary>
    IEnumerator ActivateMoveFocus()
    {
        if (_actuatorMode == ActuatorMode.Focus)
        {
            _animation.wrapMode = WrapMode.ClampForever;
            _animation.CrossFade(focus_Active.name);

            yield return new WaitForSeconds(focus_Active.length);

            isActive = true;
        }
        else if (_actuatorMode == ActuatorMode.Move)
        {
            _animation.wrapMode = WrapMode.ClampForever;
            _animation.CrossFade(move_Active.name);

            yield return new WaitForSeconds(move_Active.length);

            isActive = true;
        }
    }

    /// <summary>
    /// Toggles between up and down, and does nothing while a slide runs; isActuatorUp stays -1
    /// until the tween's OnComplete stores the end state.
    /// </summary>
    public void ShowHideActuator()
    {
        if (isActuatorUp == 1)
        {
            isActuatorUp = -1;
            _transform.DOLocalMove(hidePos, showHideIn).OnComplete(()=>OnCompleteShowHide(0));
        }
        else if (isActuatorUp == 0)
        {
            isActuatorUp = -1;
            _transform.DOLocalMove(showPos, showHideIn).OnComplete(() => OnCompleteShowHide(1));
        }
    }

    /// <summary>
    /// Forces a slide down from any state. It skips only when GameManager.moving and focusing are
    /// both true; otherwise it kills any running tween on the transform and runs the hide even if
    /// the tool is already down.
    /// </summary>
    public void HideActuator()
    {
        if (!GameManager.moving || !GameManager.focusing)
        {
            isActuatorUp = -1;
            _transform.DOKill();
            _transform.DOLocalMove(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
        }
    }

    /// <summary>
    /// Stores the final slide state; only a finished slide down clears the mode, the equip string
    /// and the UI.
    /// </summary>
    void OnCompleteShowHide(int endValue)
    {
        isActuatorUp = endValue;

        if (endValue == 0)
        {
            //No actuator is up, deactivate any extra stuff and
            //set actuator mode to none
            _actuatorMode = ActuatorMode.None;
            GameManager.equippedActuator = "none";

            equipFocusImage.color = new Color(1, 1, 1, 0.5f);
            equipMoveImage.color = new Color(1, 1, 1, 0.5f);
            equipTimeImage.color = new Color(1, 1, 1, 0.5f);

            equipedUI.DOScale(0.0f, 0.25f);
            equipFocusImage.color = new Color(1, 1, 1, 0.5f);
        }
    }

    /// <summary>
    /// Launches one sphere at a time: a new one is created only once timeSphere_currentSphere is
    /// null, which in Unity is also true after the object is destroyed.
    /// </summary>
    private void Time_LaunchSphere()
    {
        if (timeSphere_currentSphere == null)
        {
            StartCoroutine("ShowTimeParticle");

            _animation.wrapMode = WrapMode.ClampForever;
            _animation.CrossFade(time_Active.name);

            timeSphere_currentSphere = Instantiate(timeSphere, timeSphere_LaunchPoint.position, timeSphere_LaunchPoint.rotation);

            // The spawned sphere gets TimeTest_TimeSphereScript at runtime and is handed the
            // expanding prefab.
            timeSphere_currentSphere.AddComponent<TimeTest_TimeSphereScript>();
            timeSphere_currentSphere.GetComponent<TimeTest_TimeSphereScript>().epandGranade = timeSphere_Expanding;

            // Collisions with the player's CharacterController and the cloth collider are ignored,
            // so the sphere does not hit its thrower on launch.
            Physics.IgnoreCollision(timeSphere_currentSphere.GetComponent<Collider>(), GetComponent<CharacterController>());
            Physics.IgnoreCollision(timeSphere_currentSphere.GetComponent<Collider>(), clothCollider);
            // Launch velocity is the local direction (0, 0.6, 1) times the force, turned into
            // world space by the launch point, plus the player's velocity. Example: a force of 10
            // gives local (0, 6, 10), about 11.7 units per second, pitched up about 31 degrees
            // from the launch point's forward.
            timeSphere_currentSphere.GetComponent<Rigidbody>().velocity += timeSphere_LaunchPoint.TransformDirection(new Vector3(0.0f, 0.6f, 1.0f) * timeSphere_LaunchForce) + GetComponent<CharacterController>().velocity;
        }
    }

    /// <summary>
    /// Shows the time particle for one second of scaled time after each launch.
    /// </summary>
    IEnumerator ShowTimeParticle()
    {
        time_Particle.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        time_Particle.SetActive(false);
    }
}

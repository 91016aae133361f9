/*
 * Runs a hand-held first-person device that the player shows, hides and fires each frame from
 * controller or mouse and keyboard input. Update picks the input branch, and EquipButtonsLogic and
 * ShowHideActuator move the device's transform with DOTween. UseActuatorLogic and Focus_UseFlash
 * play animations and sounds, and fire a physics projectile or a timed flash. The isActuatorUp
 * state guards every action, and shared GameManager statics (focusing, flashing, moving, the
 * movement locks and equippedActuator) pass state to and from other scripts.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class W01_ActuatorManager : MonoBehaviour
{
    public Collider clothCollider;
    /// <summary>
    /// Three-state show flag: 0 is hidden, 1 is fully shown and -1 means a show or hide tween is
    /// running. Use and equip input is ignored while it is -1.
    /// </summary>
    private int isActuatorUp;

    public Camera thisCam;

    public GameObject focusHit;
    [Header("Weapon Actuator")] public vp_FPWeapon actWeapon;

    [Header("Position Info")] [HideInInspector]
    public Transform _transform;

    /// <summary>
    /// Local Y targets for _transform when hidden or shown, and showHideIn is the tween length in
    /// seconds for both directions.
    /// </summary>
    public float hidePos;
    public float showPos = 0.3f;
    public float showHideIn = 0.5f;

    [Header("Generic Animation Stuff")] public Animation _animation;

    public AnimationClip generic_Interaction;

    [Header("Focus Animation Stuff")] public AnimationClip focus_Idle;

    public AnimationClip focus_Shoot, focus_Flash;

    [Header("Actuator Focus Particles")] public GameObject focus_flash;

    [Header("Projectile Stuff")] public GameObject focusProjectileObj;

    public GameObject focusProjectileParticle;
    public Transform focusProjectileTrans;

    [Header("Actuator AudioSources")] public AudioSource actuatorLoopSource;

    public AudioSource actuatorLoopFocus, actuatorSource;

    [Header("Actuator AudioClips")] public AudioClip baseInteractionClip;

    public AudioClip[] shootFocus, shootFlash;

    [Header("Actuator Volumes")] public float baseVolume = 1;

    public float shootVolume = 1, flashVolume = 1;
    private bool canFlash = true;
    /// <summary>
    /// Latches the controller flash so that holding L2 fires it once. It is cleared only when both
    /// triggers are released.
    /// </summary>
    private bool doneFlash;

    [Header("Equip UI")] public RectTransform equipFocus, equipedUI;

    private ActuatorMode _actuatorMode;

    // Use this for initialization
    private void Start()
    {
        isActuatorUp = 0;

        _actuatorMode = ActuatorMode.None;

        // Scans the direct children of the HandCamera object, so the last child with this name
        // wins. If none matches, _transform keeps whatever it held before.
        foreach (Transform trans in GameObject.Find("HandCamera").GetComponent<Transform>())
            if (trans.name == "W01_Actuator_WeaponTransform")
                _transform = trans;
    }

    // Update is called once per frame
    private void Update()
    {
        // All input is skipped unless both GameManager flags allow control and movement.
        if (GameManager.canBeControlled && GameManager.canBeMoved)
        {
            // WITH CONTROLLER
            if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
            {
                // Holding button 4 with R2 released opens the equip UI and locks crouch, run and
                // jump. Releasing button 3 during the hold toggles Focus.
                if (Input.GetKey(KeyCode.JoystickButton4) && Input.GetAxisRaw("Shield_R2") == 0)
                {
                    equipFocus.DOScale(.8f, 0.25f);
                    GameManager.canCrouch = false;
                    GameManager.canRun = false;
                    GameManager.canJump = false;
                    if (Input.GetKeyUp(KeyCode.JoystickButton3))
                        EquipButtonsLogic(ActuatorMode.Focus, focus_Idle);
                }

                if (Input.GetKeyUp(KeyCode.JoystickButton4))
                {
                    equipFocus.DOScale(0, 0.25f);
                    GameManager.canCrouch = true;
                    GameManager.canRun = true;
                    GameManager.canJump = true;
                }

                if (Input.GetAxisRaw("Shield_R2") == 0 && Input.GetKeyUp(KeyCode.Alpha1))
                    EquipButtonsLogic(ActuatorMode.Focus, focus_Idle);
                // With the values used here, this passes only when the device is fully shown (1).
                if (isActuatorUp != 0 && isActuatorUp != -1)
                {
                    // R2 fires only when neither the shoot nor the flash clip is playing.
                    // UseActuatorLogic adds its own guards.
                    if (Input.GetAxisRaw("Shield_R2") > 0 && !_animation.IsPlaying(focus_Flash.name) &&
                        !_animation.IsPlaying(focus_Shoot.name)) UseActuatorLogic();

                    if (Input.GetAxisRaw("Shield_L2") > 0 && _actuatorMode == ActuatorMode.Focus && !doneFlash)
                    {
                        doneFlash = true;
                        Focus_UseFlash();
                    }

                    // With both triggers released, focusing is cleared, so each R2 press gives one
                    // projectile. The shoot and flash clips then return to the looping idle.
                    if (Input.GetAxisRaw("Shield_R2") == 0 && Input.GetAxisRaw("Shield_L2") == 0)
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

                        // Crossfades back to idle once the flash clip passes 0.75 s or the shoot
                        // clip passes 0.35 s.
                        if (_animation.IsPlaying(focus_Flash.name) && _animation[focus_Flash.name].time >= 0.75f)
                        {
                            _animation.wrapMode = WrapMode.Loop;
                            _animation.CrossFade(focus_Idle.name);
                        }

                        if (_animation.IsPlaying(focus_Shoot.name) && _animation[focus_Shoot.name].time >= 0.35f)
                        {
                            _animation.wrapMode = WrapMode.Loop;
                            _animation.CrossFade(focus_Idle.name);
                        }
                    }
                }
            }
            else
            //WITHOUT CONTROLLER
            {
                // Alpha1 toggles the device only when the mouse button is not held and no shoot or
                // flash clip is playing.
                if (!Input.GetKey(KeyCode.Mouse0) && !_animation.IsPlaying(focus_Flash.name) &&
                    !_animation.IsPlaying(focus_Shoot.name) && Input.GetKeyUp(KeyCode.Alpha1))
                    EquipButtonsLogic(ActuatorMode.Focus, focus_Idle);

                if (isActuatorUp != 0 && isActuatorUp != -1)
                {
                    // Mouse1 is checked only when the fire condition fails, so a held Mouse0
                    // during a playing clip still lets a flash through.
                    if (Input.GetKey(KeyCode.Mouse0) && !_animation.IsPlaying(focus_Flash.name) &&
                        !_animation.IsPlaying(focus_Shoot.name))
                    {
                        if (_actuatorMode == ActuatorMode.Focus) UseActuatorLogic();
                    }
                    else if (Input.GetKeyUp(KeyCode.Mouse1))
                    {
                        if (_actuatorMode == ActuatorMode.Focus) Focus_UseFlash();
                    }

                    if (_animation.IsPlaying(focus_Flash.name) && _animation[focus_Flash.name].time >= 0.75f)
                    {
                        _animation.wrapMode = WrapMode.Loop;
                        _animation.CrossFade(focus_Idle.name);
                    }

                    if (_animation.IsPlaying(focus_Shoot.name) && _animation[focus_Shoot.name].time >= 0.35f)
                    {
                        _animation.wrapMode = WrapMode.Loop;
                        _animation.CrossFade(focus_Idle.name);
                    }
                    // Releasing Mouse0 clears focusing, which UseActuatorLogic requires before the
                    // next shot. This makes firing one projectile per click.
                    if (Input.GetKeyUp(KeyCode.Mouse0))
                    {
                        if (_actuatorMode == ActuatorMode.Focus)
                        {
                            if (GameManager.focusing)
                                GameManager.focusing = false;
                            UseActuatorLogic_StopLoop();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When hidden (0), starts the show tween and loops the given clip. When shown (1), a different
    /// mode only swaps the clip, while the same mode hides the device. During a tween (-1) the
    /// toggle is ignored.
    /// </summary>
    private void EquipButtonsLogic(ActuatorMode thisActMode, AnimationClip aniToPlay)
    {
        if (isActuatorUp != -1)
        {
            if (isActuatorUp == 0)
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
                    _actuatorMode = thisActMode;
                    _animation.wrapMode = WrapMode.Loop;
                    _animation.CrossFade(aniToPlay.name);
                }
                else if (_actuatorMode == thisActMode)
                {
                    ShowHideActuator();
                }
            }
        }

        // Runs even when the toggle is ignored or starts a hide. Pressing Alpha1 while Focus is
        // shown sets "focus" here, and OnCompleteShowHide resets it to "none" after the showHideIn
        // tween (0.5 s by default).
        if (thisActMode == ActuatorMode.Focus) GameManager.equippedActuator = "focus";
        if (thisActMode == ActuatorMode.None) GameManager.equippedActuator = "none";
    }

    /// <summary>
    /// Fires only in Focus mode, with focusing clear and the projectile particle object inactive.
    /// Setting focusing first blocks repeat shots until it is cleared.
    /// </summary>
    private void UseActuatorLogic()
    {
        if (_actuatorMode == ActuatorMode.Focus)
            if (!GameManager.focusing)
                if (!focusProjectileParticle.activeSelf)
                {
                    GameManager.focusing = true;
                    Focus_ShootProjectile();
                }
    }

    /// <summary>
    /// Clears both shared flags, allowing a new shot and letting HideActuator pass its check.
    /// </summary>
    private void UseActuatorLogic_StopLoop()
    {
        GameManager.moving = false;
        GameManager.focusing = false;
    }

    #region FOCUS_Flash

    private void Focus_UseFlash()
    {
        // flashing stays true until Focus_FlashParticleDeactivate clears it 1.25 s later, which
        // blocks overlapping flashes.
        if (!GameManager.flashing)
        {
            GameManager.flashing = true;

            _animation.wrapMode = WrapMode.Once;
            _animation.CrossFade(focus_Flash.name);
            actuatorSource.volume = flashVolume;
            // Random.Range with ints excludes the upper bound, so any clip can be picked. An empty
            // shootFlash array makes the index 0 out of range.
            actuatorSource.PlayOneShot(shootFlash[Random.Range(0, shootFlash.Length)]);
            StartCoroutine("Focus_FlashParticleDeactivate");
        }
    }

    private void Focus_ShootProjectile()
    {
        focusProjectileParticle.SetActive(true);
        _animation.wrapMode = WrapMode.Once;
        _animation.CrossFade(focus_Shoot.name);
        actuatorSource.volume = shootVolume;
        actuatorSource.PlayOneShot(shootFocus[Random.Range(0, shootFocus.Length)]);
        // Spawns the projectile at the muzzle transform, so the prefab must carry a Collider and a
        // Rigidbody. This object must have a CharacterController.
        var focusProjectile = Instantiate(focusProjectileObj, focusProjectileTrans.position, focusProjectileTrans.rotation);
        // Ignores collisions with the player's controller and cloth collider so the projectile
        // does not hit its shooter.
        Physics.IgnoreCollision(focusProjectile.GetComponent<Collider>(), gameObject.GetComponent<CharacterController>());
        Physics.IgnoreCollision(focusProjectile.GetComponent<Collider>(), clothCollider);
        // Adds 30 units/s along the muzzle's local forward to the player's velocity. For example,
        // walking forward at 5 m/s gives 35 m/s.
        focusProjectile.GetComponent<Rigidbody>().velocity += focusProjectileTrans.TransformDirection(new Vector3(0, 0, 1) * 30) +
            gameObject.GetComponent<CharacterController>().velocity;
        // Projectiles are removed after 5 seconds whether or not they hit anything.
        Destroy(focusProjectile, 5);
    }

    private IEnumerator Focus_FlashParticleDeactivate()
    {
        // The particle object turns on 0.25 s after the flash starts and stays on for 1 s.
        yield return new WaitForSeconds(0.25f);
        focus_flash.SetActive(true);
        yield return new WaitForSeconds(1f);
        focus_flash.SetActive(false);
        GameManager.flashing = false;
        StopCoroutine("Focus_FlashParticleDeactivate");
    }

    #endregion

    #region Logic_StuffThatDontNeedContext

    public void ShowHideActuator()
    {
        // Sets -1 before tweening so input is ignored until OnCompleteShowHide stores the final
        // state. It does nothing while already at -1.
        if (isActuatorUp == 1)
        {
            isActuatorUp = -1;
            _transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
            // The loop sound fades to silence when hiding and to 0.05 when showing.
            actuatorLoopSource.DOFade(0, showHideIn);
        }
        else if (isActuatorUp == 0)
        {
            isActuatorUp = -1;
            _transform.DOLocalMoveY(showPos, showHideIn).OnComplete(() => OnCompleteShowHide(1));
            actuatorLoopSource.DOFade(.05f, showHideIn);
        }
    }

    public void HideActuator()
    {
        // Runs unless both moving and focusing are true.
        if (!GameManager.moving || !GameManager.focusing)
        {
            // This stows the device from any state, including mid-tween, with no check on
            // isActuatorUp. A running show tween is killed first, so it cannot finish as shown.
            isActuatorUp = -1;
            _transform.DOKill();
            _transform.DOLocalMoveY(hidePos, showHideIn).OnComplete(() => OnCompleteShowHide(0));
            actuatorLoopSource.DOFade(0, showHideIn);
        }
    }

    /// <summary>
    /// Commits the tweened state. A finished hide also resets the mode and the shared
    /// equippedActuator.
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

    /// <summary>
    /// None is the starting mode and the mode restored after each hide.
    /// </summary>
    private enum ActuatorMode
    {
        Focus,
        None
    }

    #endregion
}

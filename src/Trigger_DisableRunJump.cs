/*
 * A trigger zone that sets GameManager's run and jump permissions to its own _canRun and _canJump
 * while the player is inside, and resets both to true on exit. OnTriggerEnter and OnTriggerStay
 * both rewrite the flags whenever they differ, so any outside change is overwritten each physics
 * step while the player stays. While inside, a blocked run or jump press flashes the "no" icon
 * once per press, using calledRun and calledJump as latches. On exit, the "yes" icon flashes if
 * this zone blocked either action.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Trigger_DisableRunJump : MonoBehaviour
{
    [Header("UI")]
    public Image runJumpIconNo;
    public Image runJumpIconYes;
    /// <summary>
    /// Set on the first frame of a blocked press and cleared on release, so a held key shows the
    /// icon only once.
    /// </summary>
    private bool calledRun;
    private bool calledJump;

    [Header("Actions")]
    public bool _canRun  = true;
    public bool _canJump = true;

    void OnTriggerEnter(Collider other)
    {
        // The flags are written only when they differ from this zone's values and the collider is
        // the Player.
        if (GameManager.canRun != _canRun || GameManager.canJump != _canJump)
        {
            if (other.gameObject.tag == "Player")
            {
                GameManager.canRun = _canRun;
                GameManager.canJump = _canJump;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (GameManager.canRun != _canRun || GameManager.canJump != _canJump)
        {
            if (other.gameObject.tag == "Player")
            {
                GameManager.canRun = _canRun;
                GameManager.canJump = _canJump;
            }
        }

        // Icon feedback appears only while the player can be controlled.
        if (GameManager.canBeControlled)
        {
            if (other.gameObject.tag == "Player")
            {
                // Run is read from LeftShift or joystick button 8 directly, while jump uses the
                // key settings kept in GameManager.
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.JoystickButton8))
                {
                    if (!_canRun)
                    {
                        if (!calledRun)
                        {
                            calledRun = true;
                            // A still-visible "yes" icon is hidden instantly so the two icons
                            // never show together.
                            if (runJumpIconYes.color.a > 0.1f)
                            {
                                runJumpIconYes.color = new Color(1f, 1f, 1f, 0f);
                            }
                            FadeShow(runJumpIconNo);
                        }
                    }
                }
                else
                {
                    if (calledRun)
                    {
                        calledRun = false;
                    }
                }

                if (Input.GetKey(GameManager.static_jumpButton) || Input.GetKey(GameManager.static_jumpButton_Pad))
                {
                    if (!_canJump)
                    {
                        if (!calledJump)
                        {
                            calledJump = true;
                            if (runJumpIconYes.color.a > 0.1f)
                            {
                                runJumpIconYes.color = new Color(1f, 1f, 1f, 0f);
                            }
                            FadeShow(runJumpIconNo);
                        }
                    }
                }
                else
                {
                    if (calledJump)
                    {
                        calledJump = false;
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Exit always restores true, not the values that were in place before entry.
            GameManager.canRun = true;
            GameManager.canJump = true;

            if (!_canRun || !_canJump)
            {
                if (runJumpIconNo.color.a > 0.1f)
                {
                    runJumpIconNo.color = new Color(1f, 1f, 1f, 0f);
                }
                FadeShow(runJumpIconYes);
            }
        }
    }

    // doing fade in & fade out

    void FadeShow(Image spriteToFade)
    {
        // Fades to 0.3 alpha over 0.3 s. FadeHide then waits 0.3 s and fades to 0 over 0.3 s,
        // about 0.9 s in all.
        spriteToFade.DOFade(0.3f, 0.3f).OnComplete(delegate
        {
            FadeHide(spriteToFade);
        });
    }

    void FadeHide(Image spriteToFade)
    {
        spriteToFade.DOFade(0f, 0.3f).SetDelay(0.3f);
    }
}

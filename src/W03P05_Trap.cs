/*
 * Locks a boss's arms in a trap. OnTriggerStay records which arm collider and which numbered lock
 * marker are inside the trigger, but only while nothing is moving, the boss can be killed and no
 * lock is rising. Each frame, Update checks whether an arm has both its collider and a marker
 * recorded. If so, it marks that arm done, untags parentColl, starts the close animation and
 * reports the marker number and side to bossAi.Hit. OnTriggerExit clears what has left. A single
 * called flag, shared by both arms, stops a lock from firing again every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W03P05_Trap : MonoBehaviour
{
    /// <summary>
    /// The trap reads canKill and increasingLock from the boss and sets leftDone and rightDone on
    /// it. Once an arm is done, this trap stops tracking that arm.
    /// </summary>
    public W03P05_BossAI bossAi;

    /// <summary>
    /// Its tag is set to Untagged whenever either arm locks.
    /// </summary>
    public GameObject parentColl;

    [Header("This Trap")]
    public Animation trapAnim;
    public AnimationClip trapClose;
    public AnimationClip trapCloseIdle;

    [Space]
    public AudioSource trapSource;
    public AudioClip trapCloseClip;

    /// <summary>
    /// Set while that arm's main collider is inside the trigger and cleared when it exits.
    /// </summary>
    private bool rightColl;
    private bool leftColl;

    /// <summary>
    /// A value of 0 means no lock marker is inside. Values 1 to 3 name the marker last reported and
    /// are passed to bossAi.Hit.
    /// </summary>
    private int leftPos;
    private int rightPos;

    private bool called;

    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
        // A lock needs both the arm collider and a marker inside the trigger. A position of 0
        // matches no case, so nothing happens until a marker is reported.
        if (leftColl && bossAi.leftDone == false)
        {
            // The three cases differ only in the number passed to Hit. For example, leftPos 2
            // leads to bossAi.Hit(2, "left").
            switch (leftPos)
            {
                case 1:
                    if (called == false)
                    {
                        // called is shared by both arms. After either arm locks, neither can lock
                        // again until a lock-position marker of an unfinished arm leaves the trap.
                        called = true;
                        // Setting leftDone here also makes OnTriggerStay and OnTriggerExit ignore
                        // the left arm from now on, so its flags stay as they are.
                        bossAi.leftDone = true;
                        parentColl.tag = "Untagged";
                        // The coroutine is started by name and runs over several frames, while Hit
                        // below is called in this same frame.
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(1, "left");
                    }
                    break;

                case 2:
                    if (called == false)
                    {
                        called = true;
                        bossAi.leftDone = true;
                        parentColl.tag = "Untagged";
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(2, "left");
                    }
                    break;

                case 3:
                    if (called == false)
                    {
                        called = true;
                        bossAi.leftDone = true;
                        parentColl.tag = "Untagged";
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(3, "left");
                    }
                    break;
            }
        }

        // The right arm is checked after the left one in the same frame. If the left arm has just
        // locked, called blocks the right arm until a marker exits.
        if (rightColl && bossAi.rightDone == false)
        {
            switch (rightPos)
            {
                case 1:
                    if (called == false)
                    {
                        called = true;
                        bossAi.rightDone = true;
                        parentColl.tag = "Untagged";
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(1, "right");
                    }
                    break;

                case 2:
                    if (called == false)
                    {
                        called = true;
                        bossAi.rightDone = true;
                        parentColl.tag = "Untagged";
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(2, "right");
                    }
                    break;

                case 3:
                    if (called == false)
                    {
                        called = true;
                        bossAi.rightDone = true;
                        parentColl.tag = "Untagged";
                        StartCoroutine("PlayLockAnim");
                        bossAi.Hit(3, "right");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Runs every physics step for each collider inside the trigger. An arm that stays in place
    /// while movement is under way is picked up as soon as the conditions become true.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (GameManager.moving == false && bossAi.canKill && bossAi.increasingLock == false)
        {
            if (bossAi.rightDone == false)
            {
                if (other.gameObject.name == "Arm_Right_Collider")
                {
                    rightColl = true;
                }

                // If several markers of one arm are inside at once, whichever is reported last in
                // a step sets the position.
                if (other.gameObject.name == "Arm_Right_LockPos1")
                {
                    rightPos = 1;
                }
                if (other.gameObject.name == "Arm_Right_LockPos2")
                {
                    rightPos = 2;
                }
                if (other.gameObject.name == "Arm_Right_LockPos3")
                {
                    rightPos = 3;
                }
            }

            if (bossAi.leftDone == false)
            {
                if (other.gameObject.name == "Arm_Left_Collider")
                {
                    leftColl = true;
                }

                if (other.gameObject.name == "Arm_Left_LockPos1")
                {
                    leftPos = 1;
                }
                if (other.gameObject.name == "Arm_Left_LockPos2")
                {
                    leftPos = 2;
                }
                if (other.gameObject.name == "Arm_Left_LockPos3")
                {
                    leftPos = 3;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Exits count even while an arm is being moved or the lock is rising, so an arm that has
        // left cannot be locked later in Update.
        if (bossAi.canKill)
        {
            if (bossAi.rightDone == false)
            {
                if (other.gameObject.name == "Arm_Right_Collider")
                {
                    rightColl = false;
                }

                if (other.gameObject.name == "Arm_Right_LockPos1")
                {
                    // Leaving any marker resets the position to 0 and clears the shared called
                    // flag. If another marker of the same arm is still inside, the next stay sets
                    // the position again.
                    rightPos = 0;
                    called = false;
                }
                if (other.gameObject.name == "Arm_Right_LockPos2")
                {
                    rightPos = 0;
                    called = false;
                }
                if (other.gameObject.name == "Arm_Right_LockPos3")
                {
                    rightPos = 0;
                    called = false;
                }
            }

            if (bossAi.leftDone == false)
            {
                if (other.gameObject.name == "Arm_Left_Collider")
                {
                    leftColl = false;
                }

                if (other.gameObject.name == "Arm_Left_LockPos1")
                {
                    leftPos = 0;
                    called = false;
                }
                if (other.gameObject.name == "Arm_Left_LockPos2")
                {
                    leftPos = 0;
                    called = false;
                }
                if (other.gameObject.name == "Arm_Left_LockPos3")
                {
                    leftPos = 0;
                    called = false;
                }
            }
        }
    }

    /// <summary>
    /// Crossfades to the close clip and plays the close sound. It then waits for the clip's length
    /// and crossfades to the looping closed idle clip.
    /// </summary>
    IEnumerator PlayLockAnim ()
    {
        this.trapAnim.wrapMode = WrapMode.Default;
        trapAnim.CrossFade(this.trapClose.name);

        trapSource.PlayOneShot(trapCloseClip);

        yield return new WaitForSeconds (this.trapClose.length);

        this.trapAnim.wrapMode = WrapMode.Loop;
        trapAnim.CrossFade(this.trapCloseIdle.name);
    }
}

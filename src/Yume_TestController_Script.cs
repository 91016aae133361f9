/*
 * Lets keys drive the same Animator parameters as the enemy, without AI. Update reads A (toggle
 * walk), S (attack pulse), D (down), F (up) and G (death), then writes isDown, Attack, Dead,
 * WalkAmount and Down. The down/up handshake matches the enemy: "Down" damps toward 1 while down
 * and toward -1 after GoUp, and the down state clears once it drops below -0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Yume_TestController_Script : MonoBehaviour
{
    private Animator m_Animator;
    private bool isWalking;
    private bool isAttacking;
    private bool isDown;
    private bool goUp;
    private bool isDead;

    void Start()
    {
        m_Animator = GetComponent<Animator>();

        isWalking = false;
        isAttacking = false;
        isDown = false;
        goUp = false;
        isDead = false;
    }

    void Update()
    {
        // After death, keys are ignored and no parameters update, so the last values stay in the
        // animator.
        if (!isDead)
        {
            if (Input.GetKeyUp(KeyCode.A))
            {
                isWalking = !isWalking;
            }

            if (Input.GetKeyUp(KeyCode.S))
            {
                PerformAttack();
            }

            if (Input.GetKeyUp(KeyCode.D))
            {
                GoDown();
            }

            if (Input.GetKeyUp(KeyCode.F))
            {
                GoUp();
            }

            if (Input.GetKeyUp(KeyCode.G))
            {
                MonsterDeath();
            }

            m_Animator.SetBool("isDown", isDown);
            m_Animator.SetBool("Attack", isAttacking);
            m_Animator.SetBool("Dead", isDead);

            if (isWalking)
            {
                // WalkAmount is damped over 0.1 s instead of jumping, so the toggle blends between
                // idle and walk.
                m_Animator.SetFloat("WalkAmount", 1f, 0.1f, Time.deltaTime);
            }
            else
            {
                m_Animator.SetFloat("WalkAmount", 0f, 0.1f, Time.deltaTime);
            }

            if (isDown)
            {
                if (goUp)
                {
                    m_Animator.SetFloat("Down", -1f, 0.5f, Time.deltaTime);
                }
                else
                {
                    m_Animator.SetFloat("Down", 1f, 1f, Time.deltaTime);
                }

                // The down state clears only after GoUp has driven "Down" below -0.9, which takes
                // some frames at the 0.5 s damping.
                if (m_Animator.GetFloat("Down") < -0.9f)
                {
                    isDown = false;
                    goUp = false;
                }
            }
        }
    }

    /// <summary>
    /// The guard stops overlapping coroutines while an attack pulse is active.
    /// </summary>
    void PerformAttack()
    {
        if (!isAttacking)
        {
            StartCoroutine(Attack());
        }
    }

    /// <summary>
    /// Attack stays true for 0.1 s, a pulse long enough for the animator to see the bool before it
    /// resets.
    /// </summary>
    IEnumerator Attack()
    {
        isAttacking = true;

        yield return new WaitForSeconds(0.1f);

        isAttacking = false;
    }

    void GoDown()
    {
        if (!isDown)
        {
            isDown = true;
        }
    }

    /// <summary>
    /// F only has an effect while down; otherwise goUp stays false.
    /// </summary>
    void GoUp()
    {
        if (isDown)
        {
            goUp = true;
        }
    }

    /// <summary>
    /// Death is one-way; nothing here clears isDead.
    /// </summary>
    void MonsterDeath()
    {
        if (!isDead)
        {
            isDead = true;
        }
    }
}

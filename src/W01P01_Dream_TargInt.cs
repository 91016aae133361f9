/*
 * Runs an interaction that freezes the player, sends a companion NavMeshAgent to a new target and
 * switches on a sequence object once the agent arrives. With playSequenceOnly set, Interact just
 * shows the sequence and hides this object. Otherwise Interact raises intDone, and Update polls
 * the agent until it is within 0.1 of its destination. Then either the coroutine restores the
 * agent and player control after restoreAfter seconds, or the sequence is simply switched on and
 * left running.
 */
using UnityEngine;
using UnityEngine.AI;

#pragma warning disable 649

public class W01P01_Dream_TargInt : MonoBehaviour {
    public bool playSequenceOnly;

    [Space]
    public W01_Dreamboy_AI dreamBoy;
    public GameObject sequence;

    [Header ("Target Stuff")]
    public Transform playerTarget;
    public Transform newTarget;

    [Header ("Distance Stuff")]
    public float newStopping;
    public float oldStopping;

    [Header ("Highlighter Stuff")]
    public Renderer pointer;
    public Collider thisColl;

    bool intDone;
    vp_FPInput fpInput;
    [Header ("Sequence Handler")]
    public bool restoreGameplay = true;
    public float restoreAfter = 1f;

    void Start () {
        // Only the full interaction uses the first-person input, so the player's children are
        // searched for it just in that mode.
        if ( !playSequenceOnly ) {
            fpInput = playerTarget.gameObject.GetComponentInChildren<vp_FPInput> ();
        }
    }

    void Update () {
        // remainingDistance can read zero in the same frame the destination is set, before a path
        // is computed, so it is read only once no path is pending.
        if ( ( !playSequenceOnly ) && ( intDone ) && ( !dreamBoy.GetComponent<NavMeshAgent> ().pathPending ) && ( dreamBoy.GetComponent<NavMeshAgent> ().remainingDistance < 0.1f) ) {
            if ( restoreGameplay ) {
                StartCoroutine ( "InteractCoroutine" );
            } else {
                // Clearing intDone stops the arrival check from firing again on later frames.
                intDone = false;
                sequence.SetActive ( true );
            }
        }
    }

    public void Interact () {
        if ( playSequenceOnly ) {
            sequence.SetActive ( true );
            this.gameObject.SetActive ( false );
        } else {
            // The pointer is hidden, the collider disabled and movement blocked before the agent
            // is redirected with its new stopping distance.
            intDone = true;
            pointer.enabled = false;
            thisColl.enabled = false;
            GameManager.canBeMoved = false;
            fpInput.StopInputMove ();
            dreamBoy.SetTarget ( newTarget );
            dreamBoy.GetComponent<NavMeshAgent> ().stoppingDistance = newStopping;
        }
    }

    System.Collections.IEnumerator InteractCoroutine () {
        // intDone is cleared before the wait so that Update does not start this coroutine again on
        // every frame during restoreAfter.
        intDone = false;
        sequence.SetActive ( true );
        yield return new WaitForSeconds ( restoreAfter );
        // Points the agent back at the player target with its earlier stopping distance before
        // control is returned.
        dreamBoy.SetTarget ( playerTarget );
        dreamBoy.GetComponent<NavMeshAgent> ().stoppingDistance = oldStopping;
        sequence.SetActive ( false );
        playerTarget.gameObject.SetActive ( true );
        GameManager.canBeControlled = true;
        GameManager.canBeMoved = true;
        this.gameObject.SetActive ( false );
    }

}

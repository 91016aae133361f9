/*
 * When interacted with, walks the player to a set spot through Player_HotspotMovement and
 * activates a sequence 1.2 seconds after arrival. Interact hides the actuator, disables the
 * collider and hands the arrival and look-at points to the hotspot mover. Update then waits until
 * the player is within 0.1 of arrivalTrans and the mover reports it has stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

#pragma warning disable 649

public class W01P01_Piece_Int : MonoBehaviour {
    public vp_FPInput playerInput;
    public GameObject sequence;
    public W01_ActuatorManager actManager;

    [Header ("Fake Movement Transforms")]
    public Transform playerTrans;
    public Transform arrivalTrans;
    public Transform lookAtTrans;
    Player_HotspotMovement playerHot;

    [Header ("Look Stuff")]
    public float lookSpeed = 0.3f;

    void Update () {
        // playerHot stays null until Interact runs, so no arrival check happens before then.
        if ( playerHot != null ) {
            if ( ( Vector3.Distance ( playerTrans.position, arrivalTrans.position ) <= 0.1f) && ( playerHot.move == false ) ) {
                StartCoroutine ( "Interact_Coroutine" );
            }
        }
    }

    public void Interact () {
        actManager.HideActuator ();
        this.gameObject.GetComponent<Collider> ().enabled = false;
        playerHot = FindObjectOfType<Player_HotspotMovement> ();
        playerHot.SetHotspot ( arrivalTrans, lookAtTrans, lookSpeed, false, false, false );
    }

    System.Collections.IEnumerator Interact_Coroutine () {
        yield return new WaitForSeconds ( 1.2f );
        sequence.SetActive ( true );
    }
}

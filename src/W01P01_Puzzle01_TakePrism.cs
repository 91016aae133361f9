/*
 * Takes a prism on interaction. It switches off its collider first, starts a sequencer, hides the
 * prism held by the animated hands, and gives back movement and mouse look through GameManager's
 * static flags.
 */
using UnityEngine;
using WellFired;
using UnityEngine.AI;

#pragma warning disable 649

public class W01P01_Puzzle01_TakePrism : MonoBehaviour {

    public USSequencer sequenceToPlay;
    public vp_FPInput playerInput;
    [Header ("Aniamted Hands Stuff")]
    public Renderer animatedHands_PrismObj;

    [Header ("Fake Movement Transforms")]
    public Transform playerTrans;
    public Transform arrivalTrans;
    public Transform lookAtTrans;
    vp_FPCamera playerCam;
    Player_HotspotMovement playerHot;

    [Header ("Look Stuff")]
    public float lookSpeed = 0.3f;

    Vector3 m_CurrentLookPoint = Vector3.zero;
    Vector3 m_LookVelocity = Vector3.zero;

    public void Interact () {
        this.gameObject.GetComponent<Collider> ().enabled = false;

        sequenceToPlay.Play ();
        animatedHands_PrismObj.enabled = false;
        // Movement and mouse look come back as soon as the sequencer starts, not when it ends.
        GameManager.canBeMoved = true;
        GameManager.canMouseLook = true;
    }
}

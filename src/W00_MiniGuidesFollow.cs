/*
 * Keeps this object at a fixed horizontal offset from the player and never changes its height. The
 * offset is taken followDelay seconds after Start, from wherever the two objects stand at that
 * moment, rather than at load.
 */
using UnityEngine;
#pragma warning disable 649

public class W00_MiniGuidesFollow : MonoBehaviour {
    public Transform playerTrans;
    public float followDelay = 1f;

    private Transform thisTransform;
    private float offset_X;
    private float offset_Z;
    private bool canFollow;

    void Start () {
        Invoke ( "SetCanFollow", followDelay );
    }

    void Update () {
        if ( canFollow ) {
            thisTransform.position = new Vector3 ( playerTrans.position.x + offset_X, thisTransform.position.y,
                playerTrans.position.z + offset_Z );
        }
    }

    /// <summary>
    /// Invoked once by Start. Until it runs, canFollow is false and thisTransform is null, so
    /// Update skips all work.
    /// </summary>
    void SetCanFollow () {
        thisTransform = this.gameObject.transform;
        offset_X = thisTransform.position.x - playerTrans.position.x;
        offset_Z = thisTransform.position.z - playerTrans.position.z;
        canFollow = true;
    }
}

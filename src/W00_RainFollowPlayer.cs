/*
 * Each frame, moves this object over the player on X and Z while keeping its own height, either
 * directly or shifted by a fixed offset. Following pauses while GameManager.canBeControlled is
 * false or the player object is inactive.
 */
using UnityEngine;

#pragma warning disable 649

public class W00_RainFollowPlayer : MonoBehaviour {
    public Transform playerTrans;
    public bool followWithOffset;

    Vector3 offsetVector;
    private Transform thisTransform;

    void Start () {
        thisTransform = this.gameObject.transform;
        // Only X and Z are set, so offsetVector.y stays zero and Update never reads it.
        offsetVector.x = -11.04028f;
        offsetVector.z = -0.8261261f;
    }

    void Update () {
        if ( GameManager.canBeControlled && playerTrans.gameObject.activeSelf ) {
            if ( !followWithOffset ) {
                thisTransform.position = new Vector3 ( playerTrans.position.x, thisTransform.position.y, playerTrans.position.z );
            } else {
                thisTransform.position = new Vector3 ( playerTrans.position.x + offsetVector.x, thisTransform.position.y,
                    playerTrans.position.z + offsetVector.z );
            }
        }
    }
}

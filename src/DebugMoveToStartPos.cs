/*
 * Moves the scene's vp_FPController object to this object's position and rotation when
 * MoveToPosition is called.
 */
using UnityEngine;

public class DebugMoveToStartPos : MonoBehaviour
{
    public void MoveToPosition()
    {
        FindObjectOfType<vp_FPController>().gameObject.GetComponent<Transform>().position = gameObject.transform.position;
        FindObjectOfType<vp_FPController>().gameObject.GetComponent<Transform>().rotation = gameObject.transform.rotation;
    }
}

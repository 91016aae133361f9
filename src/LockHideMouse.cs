/*
 * Locks the cursor to the screen center and hides it at start.
 */
using UnityEngine;

public class LockHideMouse : MonoBehaviour
{
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
}

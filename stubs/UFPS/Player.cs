// Stand-in for UFPS (the Ultimate First Person Shooter asset): the first-person input, camera,
// controller, event handler, weapon and utility members that src/ calls. No physics, no motor:
// calls keep their state, SetPosition and Angle move the transforms.
using UnityEngine;

/// <summary>The player's events: the camera shakes src/ starts and sends.</summary>
public class vp_FPPlayerEventHandler : MonoBehaviour
{
    // readonly: each player (and each clone) gets its own event objects.
    /// <summary>Argument: x and y shake strength, z the shake's length in seconds.</summary>
    public readonly vp_Activity<Vector3> CameraEarthQuake = new vp_Activity<Vector3>(a => a.z);
    public readonly vp_Message<float> CameraBombShake = new vp_Message<float>();
    public readonly vp_Message<float> CameraGroundStomp = new vp_Message<float>();
}

/// <summary>Player input. The stand-in reads no keys itself; it records what src/ asks of it.</summary>
public class vp_FPInput : MonoBehaviour
{
    public bool MouseCursorBlocksMouseLook = true;

    /// <summary>How many times StopInputMove was called (for the host).</summary>
    [field: System.NonSerialized] public int InputMoveStops { get; private set; }
    /// <summary>True between DoFakeJump and StopFakeJump (for the host).</summary>
    [field: System.NonSerialized] public bool FakeJumping { get; private set; }

    /// <summary>Drops the current move input: the player stands still.</summary>
    public void StopInputMove() { InputMoveStops++; }
    public void DoFakeJump() { FakeJumping = true; }
    public void StopFakeJump() { FakeJumping = false; }
}

/// <summary>The player's body.</summary>
public class vp_FPController : MonoBehaviour
{
    /// <summary>Places the player at a world position.</summary>
    public void SetPosition(Vector3 position) { transform.position = position; }
}

/// <summary>The first-person camera, a child of the controller's object.</summary>
public class vp_FPCamera : MonoBehaviour
{
    const float k_LookDistance = 1000f;

    /// <summary>How many times DoBomb was called, and its last force (for the host).</summary>
    [field: System.NonSerialized] public int Bombs { get; private set; }
    [field: System.NonSerialized] public Vector3 LastBombForce { get; private set; }

    /// <summary>Pitch (x, -180..180, up is negative) and yaw (y) in degrees. Setting it turns the
    /// controller's body to the yaw and the camera to the pitch, as the mouse look does.</summary>
    public Vector2 Angle
    {
        get
        {
            Vector3 e = transform.eulerAngles;
            return new Vector2(e.x > 180f ? e.x - 360f : e.x, e.y);
        }
        set
        {
            vp_FPController body = GetComponentInParent<vp_FPController>();
            if (body != null && body.transform != transform) body.transform.rotation = Quaternion.Euler(0f, value.y, 0f);
            transform.rotation = Quaternion.Euler(value.x, value.y, 0f);
        }
    }

    /// <summary>The world point the camera looks at: the nearest collider ahead that is not the
    /// player's own, or a point far ahead.</summary>
    public Vector3 LookPoint
    {
        get
        {
            Transform root = transform.root;
            foreach (RaycastHit hit in Physics.RaycastAll(transform.position, transform.forward, k_LookDistance))
                if (hit.transform != null && hit.transform.root != root && !hit.collider.isTrigger) return hit.point;
            return transform.position + transform.forward * k_LookDistance;
        }
    }

    /// <summary>A bomb's shake: a positional kick and a roll between the two forces.</summary>
    public void DoBomb(Vector3 positionForce, float minRollForce, float maxRollForce)
    {
        Bombs++;
        LastBombForce = positionForce;
    }
}

/// <summary>The player's weapon: src/ only holds references to it.</summary>
public class vp_FPWeapon : MonoBehaviour { }

public static class vp_Utility
{
    /// <summary>Locks and hides the cursor, or frees and shows it.</summary>
    public static bool LockCursor
    {
        get => Cursor.lockState != CursorLockMode.None;
        set { Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None; Cursor.visible = !value; }
    }
}

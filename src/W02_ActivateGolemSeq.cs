/*
 * Each frame checks whether this object's collider lies in the PlayerCamera frustum. If it does
 * while sequence is inactive, it activates sequence and logs SEEN; every other frame it logs
 * NOT_SEEN.
 */
using UnityEngine;

public class W02_ActivateGolemSeq : MonoBehaviour {
	public GameObject sequence;
	
	Camera thisCam;
	Collider thisColl;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// If sequence is later deactivated while this object is still in view, it is switched on
		// again.
		if ( CanBeSeen() && !sequence.activeSelf ) {
			sequence.SetActive( true );
			Debug.Log( "SEEN" );
		}
		else {
			Debug.Log( "NOT_SEEN" );
		}
	}
    
    private bool CanBeSeen() {
		// The collider and camera are looked up on first use and then cached; the camera is found
		// by the object name PlayerCamera.
		if ( thisColl == null ) {
			thisColl = this.gameObject.GetComponent<Collider>();
		}
		if ( thisCam == null ) {
			thisCam = GameObject.Find( "PlayerCamera" ).GetComponent<Camera>();
		}
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes( thisCam );
        if ( GeometryUtility.TestPlanesAABB( planes, thisColl.bounds ) ) {
            return true;
        }
        return false;
    }
}

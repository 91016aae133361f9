/*
 * Watches whether this object's collider bounds are inside the main camera's frustum. The first
 * time they are, it pauses one sequencer and plays another.
 */
using UnityEngine;

public class W01P03_Enemy : MonoBehaviour {

	public WellFired.USSequencer sequenceFrom;
    public WellFired.USSequencer sequenceTo;

    bool seen;

	void Start () {
		
	}
	
	void Update () {
		if( !seen && CanBeSeen( gameObject ) ){
            seen = true;
            sequenceFrom.Pause();
            sequenceTo.Play();
        }
	}

    bool CanBeSeen(GameObject obj){
        // This is a frustum test only, so an object hidden behind walls still counts as seen.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if ( GeometryUtility.TestPlanesAABB(planes, obj.GetComponent<Collider>().bounds ) ){
            return true;
        }else{
            return false;
        }
    }
}

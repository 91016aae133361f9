using UnityEngine;

public class CanBeSeenCode : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Logs visibility every frame.
        Debug.Log(CanBeSeen(this.gameObject));
	}

    bool CanBeSeen(GameObject obj)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);

        // Tests collider bounds against the main camera frustum, so occluded objects still count
        // as visible.
        if (GeometryUtility.TestPlanesAABB(planes, obj.GetComponent<Collider>().bounds))
        {
            // Object IS visible //

            return true;
        }
        else
        {
            // Object IS NOT visible //

            return false;
        }
    }
}

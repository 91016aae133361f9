/*
 * Swaps wallObj01 for wallObj02 and activates the enemy, once, on the first frame when four
 * conditions all hold. SetMoved has been called, paintObj is in view, wallObj01 is out of view,
 * and the trigger script reports the player inside.
 */
using UnityEngine;

public class W01P03_Paint02 : MonoBehaviour {
	
	public GameObject paintObj;
	public GameObject wallObj01;
	public GameObject wallObj02;
	public GameObject enemyObj;
	[HideInInspector]
	public bool moved;
	[HideInInspector]
	public bool insideTrigger;
	
	private bool done;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ( moved && !done ) {
			if ( CanBeSeen( paintObj ) ) {
				if ( !CanBeSeen( wallObj01 ) ) {
					if ( insideTrigger ) {
						done = true;
						wallObj01.SetActive( false );
						wallObj02.SetActive( true );
						enemyObj.SetActive( true );
					}
				}
			}
		}
	}
	
	public void SetMoved () {
		moved = true;
	}

    private bool CanBeSeen( GameObject obj ) {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes( Camera.main );
        // This is a frustum test only, so bounds hidden behind other geometry still count as seen.
        // The object must have a Collider.
        if ( GeometryUtility.TestPlanesAABB( planes, obj.GetComponent<Collider>().bounds ) ) {
            return true;
        }
        return false;
    }
}

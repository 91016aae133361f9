/*
 * Opens the cage on the first frame when three things all hold. The player must be inside its
 * trigger, its collider must be in the PlayerCamera frustum, and GameManager.flashing must be
 * true. The trigger callbacks stop updating the range once activation starts. Opening waits 0.4 s,
 * then disables the first two colliders and activates the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_CageSwitch : MonoBehaviour {
	[Header( "Activation Sequence" )]
	public GameObject activationSequence;
	
	bool isInRange;
	bool activate;
	
	/// <summary>
	/// Filled in Start; OpenCage_Coroutine needs at least two Collider components on this object.
	/// </summary>
	Collider[] coll;
	
	Camera thisCam;
	Collider thisColl;
	// Use this for initialization
	void Start () {
		isInRange = false;
		activate = false;
		coll = this.gameObject.GetComponents<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		if ( isInRange ) {
			if ( !activate ) {
				if ( CanBeSeen() ) {
					if ( GameManager.flashing ) {
						activate = true;
						OpenCage();
					}
				}
			}
		}
	}
	
	void OpenCage () {
		StartCoroutine( "OpenCage_Coroutine" );
	}
	
	IEnumerator OpenCage_Coroutine () {
		yield return new WaitForSeconds( 0.4f );
		coll[0].enabled = false; 
		coll[1].enabled = false; 
		activationSequence.SetActive(true);
	}
    
    private bool CanBeSeen() {
		if ( thisColl == null ) {
			// GetComponent returns the first of those colliders, which is used for the visibility
			// test.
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
	
	void OnTriggerEnter ( Collider col ) {
		if ( !activate ) {
			if ( col.gameObject.tag == "Player" ) {
				if ( !isInRange ) {
					isInRange = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stay sets the flag again on every physics step the player remains inside, so being in range
	/// does not rest on Enter alone.
	/// </summary>
	void OnTriggerStay ( Collider col ) {
		if ( !activate ) {
			if ( col.gameObject.tag == "Player" ) {
				if ( !isInRange ) {
					isInRange = true;
				}
			}
		}
	}
	
	void OnTriggerExit ( Collider col ) {
		if ( !activate ) {
			if ( col.gameObject.tag == "Player" ) {
				if ( isInRange ) {
					isInRange = false;
				}
			}
		}
	}
}

/*
 * The first time this object's collider enters the main camera's frustum, it waits one second and
 * activates sequence. seenOnce keeps this from happening again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_Bird01Dog : MonoBehaviour {
	[Space]
	public GameObject sequence;
	
	bool seenOnce;
	
	// Update is called once per frame
	void Update () {
		if ( this.gameObject.activeSelf ) {
			if ( !seenOnce ) {
				if ( CanBeSeen( this.gameObject ) ) {
					seenOnce = true;
					StartCoroutine( "StartAni" );
				}
			}
		}
	}
	
	IEnumerator StartAni () {
		yield return new WaitForSeconds( 1 );
		sequence.SetActive( true );
	}
    
    private bool CanBeSeen( GameObject obj ) {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes( Camera.main );
        // This is a frustum test only, so being hidden behind geometry still counts as seen.
        if ( GeometryUtility.TestPlanesAABB( planes, obj.GetComponent<Collider>().bounds ) ) {
            return true;
        }
        return false;
    }
}

/*
 * Waits until this object's collider first falls inside the main camera's frustum, then activates
 * sequence after activationDelay seconds. seenOnce limits this to one run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W02_CanePuzzSeq : MonoBehaviour {
	[Space]
	public GameObject sequence;
	public float activationDelay = 1.0f;
	
	bool seenOnce;
	// Use this for initialization
	void Start () {
		
	}
	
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
		yield return new WaitForSeconds( activationDelay );
		sequence.SetActive( true );
	}
    
    /// <summary>
    /// This is a frustum test only: objects hidden behind geometry still count as seen, and obj
    /// needs a Collider.
    /// </summary>
    private bool CanBeSeen( GameObject obj ) {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes( Camera.main );
        if ( GeometryUtility.TestPlanesAABB( planes, obj.GetComponent<Collider>().bounds ) ) {
            return true;
        }
        return false;
    }
}

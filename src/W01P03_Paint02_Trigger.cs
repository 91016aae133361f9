/*
 * Copies whether an object tagged Player is inside this trigger into paint02.insideTrigger. The
 * flag is set on every physics step while the player stays and cleared on exit.
 */
using UnityEngine;

public class W01P03_Paint02_Trigger : MonoBehaviour {
	
	public W01P03_Paint02 paint02;
	
	private void OnTriggerStay(Collider other) {
        if ( other.gameObject.tag == "Player" ) {
            paint02.insideTrigger = true;
        }
	}
    
    private void OnTriggerExit( Collider other ) {
        if ( other.gameObject.tag == "Player" ) {
            paint02.insideTrigger = false;
        }
    }
}

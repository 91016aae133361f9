/*
 * Logs "OK" whenever any collider enters this object's trigger.
 */
using UnityEngine;

public class TestTrigger : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnTriggerEnter(Collider col)
    {
		Debug.Log("OK");
    }
}

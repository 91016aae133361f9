/*
 * Records that an object tagged Player entered this trigger; deadOnce is never reset here.
 */
using UnityEngine;

public class W03P05_BossEverDead : MonoBehaviour {
	[HideInInspector]public bool deadOnce;

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			deadOnce = true;
		}
	}
}

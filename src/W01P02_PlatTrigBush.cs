/*
 * Waits until five named platforms have each entered this trigger, in any order, and then, 1.5
 * seconds later, sends a message to the bush object. Each platform sets its own flag once. Update
 * checks all five flags every frame, and the done flag makes sure the coroutine starts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class W01P02_PlatTrigBush : MonoBehaviour {

    [Header("Bush SendMessage")]
    public GameObject bushObj;
    /// <summary>
    /// Method name passed to SendMessage; it can be set per instance in the inspector.
    /// </summary>
    public string messageToSend = "BushActive";
    
    bool collided1;
    bool collided2;
    bool collided3;
    bool collided4;
    bool collided5;

    bool done;

	void Start () {
		
	}
	
	void Update () {
		if( collided1 && collided2 && collided3 && collided4 && collided5 && !done ){
            done = true;
            StartCoroutine("DoneCoroutine");
        }
	}

    void OnTriggerEnter (Collider col) {
        if( col.gameObject.name == "Yume_PiattaformaFocus_1" && !collided1 ){
            collided1 = true;
        }

        if( col.gameObject.name == "Yume_PiattaformaFocus_2" && !collided2 ){
            collided2 = true;
        }

        if( col.gameObject.name == "Yume_PiattaformaFocus_3" && !collided3 ){
            collided3 = true;
        }

        if( col.gameObject.name == "Yume_PiattaformaFocus_4" && !collided4 ){
            collided4 = true;
        }

        if( col.gameObject.name == "Yume_PiattaformaFocus_5" && !collided5 ){
            collided5 = true;
        }
    }

    IEnumerator DoneCoroutine (){
        yield return new WaitForSeconds(1.5f);
        bushObj.SendMessage( messageToSend );
    }
}

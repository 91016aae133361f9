/*
 * Turns on seq01 when M is released and seq02 when N is released; nothing here turns them off
 * again.
 */
using UnityEngine;

public class DebugShowDeerSequence : MonoBehaviour
{
	void Update ()
    {
	    if(Input.GetKeyUp(KeyCode.M))
        {
            seq01.SetActive(true);
        }

        if(Input.GetKeyUp(KeyCode.N))
        {
            seq02.SetActive(true);
        }
	}
    public GameObject seq01;
    public GameObject seq02;
}

using UnityEngine;

public class DpadChecker : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Logs raw D-pad axes every frame, and DPad_X and DPad_Y must be defined Input Manager
        // axes.
        Debug.Log("Hor: " + Input.GetAxisRaw("DPad_X") + "\nVer: " + Input.GetAxisRaw("DPad_Y") + "\n");
    }
}

using UnityEngine;

public class ActivateWithKey : MonoBehaviour
{
    [Space]
    public GameObject sequence;
    public GameObject globe01;
    public GameObject globe02;
    public bool activateGlobes = true;

	// Use this for initialization
	void Start ()
    {
	    if(activateGlobes)
        {
            globe01.SetActive(true);
            globe02.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // N on key release turns the sequence object on, and pressing again has no further effect.
        if(Input.GetKeyUp(KeyCode.N))
        {
            sequence.SetActive(true);
        }
	}
}

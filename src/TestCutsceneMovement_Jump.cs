using UnityEngine;

public class TestCutsceneMovement_Jump : MonoBehaviour {
	public vp_FPInput playerInput;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

    /// <summary>
    /// Enter starts the fake jump and exit stops it, but only while GameManager.canBeFakeMoved is
    /// set.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")//and not others stuff like string tag
        {
            if (GameManager.canBeFakeMoved)
            {
                playerInput.DoFakeJump();
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")//and not others stuff like string tag
        {
            if (GameManager.canBeFakeMoved)
            {
                playerInput.StopFakeJump();
                // Disabling its own collider makes the trigger one-shot, so later entries and
                // exits no longer fire.
                gameObject.GetComponent<Collider>().enabled = false;
            }
        }
    }
}

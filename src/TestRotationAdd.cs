/*
 * Stores a movement flag that Interact_Move sets and Interact_StopMove clears, and Update reads it
 * each frame. The target, audio and rotation settings are set in the Inspector.
 */
using UnityEngine;

public class TestRotationAdd : MonoBehaviour {
	public Transform objToMove;

	public AudioSource objSource;
	public AudioClip[] moveAudioClip;
	private bool canMove = false;

	[Header("Rotations")]
	public Vector3 addRot = new Vector3(0, 45, 0);
	public Vector3 minusRot = new Vector3(0, -45, 0);

	[Header("")]
	public float moveIn = 1.0f;
	
	void Start () {
		
	}
	
	void Update () {
		if (canMove == true)
        {
			
        }
	}

    public void Interact_Move()
    {
		canMove = true;
	}

	public void Interact_StopMove()
    {
		canMove = false;
    }
}

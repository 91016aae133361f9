using UnityEngine;

public class CameraLookAt : MonoBehaviour
{
    public Transform lookAt;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Re-aims every frame so the camera follows a moving target.
        GetComponent<Transform>().LookAt(lookAt);
	}
}

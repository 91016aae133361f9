/*
 * Logs this object's name whenever particles collide with an object tagged "FocusShoot".
 */
using UnityEngine;

public class ParticleColl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnParticleCollision(GameObject obj)
	{
		if (obj.tag == "FocusShoot")
		{
			Debug.Log("DONE " + gameObject.name);
		}
	}
}

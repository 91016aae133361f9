/*
 * When a trigger is entered by an object that has both a Cloth and an AudioSource, plays one
 * random clip from clothCollClip on that source.
 */
using UnityEngine;

public class TestClothCollision : MonoBehaviour
{
	public AudioClip[] clothCollClip;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.GetComponent<Cloth>() && col.gameObject.GetComponent<AudioSource>())
		{
			AudioSource audioSource = col.gameObject.GetComponent<AudioSource>();
			// The integer Random.Range excludes its upper bound, so any index of the array can be
			// picked.
			audioSource.PlayOneShot(clothCollClip[Random.Range(0, clothCollClip.Length)]);
		}
	}
}

/*
 * Turns a projectile into a one-time explosion on its first collision. It freezes the body and
 * removes the trail particles. It places the explosion at the contact point and plays a random
 * explode clip. It then sends OnFocus to the object it hit and destroys itself after the clip
 * ends.
 */
using UnityEngine;

public class Focus_Projectile : MonoBehaviour {

	[Header("Audio")]
	public AudioSource particleSource;
	public AudioClip[] particleExplode;

	[Header("Particles")]
	public ParticleSystem thisParticle;
	public ParticleSystem childParticle01;
	public ParticleSystem childParticle02;
	public ParticleSystem childParticle03;

	[Header("Explosion Particles")]
	public GameObject explosionParticle;

	private bool collided;

	void Start () {

	}
	
	void FixedUpdate () {

	}

	private RaycastHit hit;

	void OnCollisionEnter (Collision col) {
		// collided stops repeat contacts from running this again while the object waits to be
		// destroyed.
		if (!collided)
		{
			collided = true;

			particleSource.Stop();
			particleSource.playOnAwake = false;
			particleSource.loop = false;
			particleSource.volume = 0.5f;
			particleSource.maxDistance = 10f;

			this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			Destroy(thisParticle);
			Destroy(childParticle01);
			Destroy(childParticle02);
			Destroy(childParticle03);

			explosionParticle.transform.position = col.contacts[0].point;
			explosionParticle.SetActive(true);
			int rndClip = Random.Range(0, particleExplode.Length);
			particleSource.PlayOneShot(particleExplode[rndClip]);

			col.gameObject.SendMessage("OnFocus", SendMessageOptions.DontRequireReceiver);
			// Destruction waits for the clip length, so the one-shot sound is not cut off when its
			// AudioSource goes away.
			Destroy(this.gameObject, particleExplode[rndClip].length);
		}
	}
}

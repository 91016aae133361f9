/*
 * Answers a phone. Interact untags the object, stops the ringing source, plays the answer clip,
 * turns off the light and activates the sequence.
 */
using UnityEngine;

public class W04_PhoneInteract : MonoBehaviour
{
    public GameObject sequence;
    public GameObject _light;

    [Space]
    public AudioSource phoneSource;
    public AudioClip phoneAnswer;

	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    public void Interact ()
    {
        this.gameObject.tag = "Untagged";

        phoneSource.Stop();
        phoneSource.loop = false;

        phoneSource.PlayOneShot(phoneAnswer);

        _light.SetActive(false);

        sequence.SetActive(true);
    }
}

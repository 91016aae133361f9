using UnityEngine;

public class PlayAnyEvery : MonoBehaviour
{
    public float startAfter;
    public Animation anim;
    public AnimationClip clip;

    public float playEvery = 2;

	// Use this for initialization
	void Start ()
    {
        // After startAfter seconds, replays every playEvery seconds: 0 and 2 play at 0, 2 and 4 s.
        InvokeRepeating("PlayAnimRepeat", startAfter, playEvery);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void PlayAnimRepeat()
    {
        anim.wrapMode = WrapMode.Default;
        anim.Play(clip.name);
    }
}

/*
 * Plays this object's AudioSource in time with its first Animation clip, fading it in and then out
 * before stopping it.
 */
using UnityEngine;
using DG.Tweening;

public class FocusMovePlatform : MonoBehaviour {

	private float moveVolume = 0.35f;

	void Start()
	{

	}
	void Update () {

	}

	public void StartAudio()
	{
		AudioSource _audioSource = GetComponent<AudioSource>();

		_audioSource.Play();
		_audioSource.DOFade(moveVolume, 0.15f);
		// The fade-out starts 0.35 s before the clip ends. For example, a 2 s clip starts fading
		// at 1.65 s.
		_audioSource.DOFade(0, 0.35f).SetDelay(GetClipLenght(0) - 0.35f).OnComplete(delegate() {
			_audioSource.Stop();
		});
	}

	public float GetClipLenght(int clipIndex = 0)
	{
		int i = 0;
		foreach (AnimationState anim in GetComponent<Animation>())
		{
			if (i == clipIndex)
			{
				return anim.length;
			}
			i++;
		}
		// Returned when the Animation has no state at clipIndex.
		return -1f;
	}
}

/*
 * Plays this object's clip as an overlay track. On Start it fades itself up to musicFadeToVolume
 * and the background source down to silence, then schedules RestoreMainBackground. That method
 * crossfades back over fadeOutIn and deactivates the object when its own fade finishes.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(AudioSource))]
public class OstFader : MonoBehaviour
{

	private AudioSource thisSource;

	[Space]
	public AudioSource mainBackSource;

	public bool restoreBackground = true;
	[Space]
	public bool restoreAfterLenght = true;
	public float restoreAfter = 2f;
	[Space]
	public float fadeIn = 0.5f;
	public float fadeOutIn = 0.5f;
	[Space]
	public float musicFadeToVolume = 0.25f;
	public float mainBackInitVolume = 0.25f;

	private void Start()
	{
		thisSource = GetComponent<AudioSource>();

		thisSource.Play();

		thisSource.DOFade(musicFadeToVolume, fadeIn);

		mainBackSource.DOFade(0, fadeIn);


		if (restoreBackground)
		{
			if (restoreAfterLenght)
			{
				// The restore is scheduled so the crossfade ends when the clip ends: a 10 s clip
				// with fadeOutIn 0.5 starts restoring at 9.5 s, and the fixed mode with
				// restoreAfter 2 starts at 1.5 s.
				Invoke("RestoreMainBackground", thisSource.clip.length - fadeOutIn);
			}
			else
			{
				Invoke("RestoreMainBackground", restoreAfter - fadeOutIn);
			}
		}
	}

	private void RestoreMainBackground()
	{
		mainBackSource.DOFade(mainBackInitVolume, fadeOutIn);

		thisSource.DOFade(0, fadeOutIn).OnComplete(() =>
		{
			End();
		});
	}

	private void End()
	{
		CancelInvoke();
		thisSource.Stop();

		// Start runs only once per component, so re-enabling this object later does not replay the
		// track.
		gameObject.SetActive(false);
	}

}

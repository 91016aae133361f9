/*
 * A timer display. Return starts a run that plays timerClips[0], then advances one clip every
 * resetTimerEvery seconds. After clip 6, ResetPuzzle clears the state and plays timerRestore, so
 * timerClips needs at least seven entries.
 */
using UnityEngine;

public class ShowTimer : MonoBehaviour
{
	[Header("Timer Anim Stuff")]
	public Animation timerAni01;
	public AnimationClip[] timerClips;
	public AnimationClip timerRestore;

	private bool startTimer;

	private float timerVal;

	private bool playAnim;

	private int animInt;

	public float resetTimerEvery = 2f;

	private void Update()
	{
		if (!startTimer && Input.GetKeyUp(KeyCode.Return))
		{
			startTimer = true;
			timerAni01.wrapMode = WrapMode.Default;
			timerAni01.CrossFade(timerClips[animInt].name);
		}
		if (startTimer)
		{
			timerVal += Time.deltaTime;
			// With the default of 2 s, clip 1 starts at 2 s, clip 6 at 12 s, and the reset comes
			// at 14 s.
			if (timerVal >= resetTimerEvery)
			{
				playAnim = false;
				timerVal = 0f;
				if (!playAnim)
				{
					playAnim = true;
					animInt++;
					// Index 7 would be past the last clip used, so the run ends here instead.
					if (animInt < 7)
					{
						timerAni01.wrapMode = WrapMode.Default;
						timerAni01.CrossFade(timerClips[animInt].name);
					}
					else
					{
						ResetPuzzle();
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears all timer state so the next Return press starts again from clip 0.
	/// </summary>
	private void ResetPuzzle()
	{
		startTimer = false;
		timerVal = 0f;
		playAnim = false;
		animInt = 0;
		timerAni01.wrapMode = WrapMode.Default;
		timerAni01.CrossFade(timerRestore.name);
	}
}

/*
 * Holds the chosen level for SSAO, bloom, motion blur and chromatic aberration, both as an int and
 * as an enum, plus one flag per effect. Set methods cast the int into the enum and raise the flag.
 * Get methods read the player camera's components into both and raise the flag, which
 * Settings_SetPostProc polls and clears.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Settings_PostProc : MonoBehaviour
{
	public enum SSAOModeList
	{
		Disabled = 0,
		VeryLow = 1,
		Low = 2,
		Medium = 3,
		High = 4,
		Ultra = 5,
	}

	/// <summary>
	/// The enum values equal the int levels, so a cast of bloomInt maps 0, 1 and 2 to Disabled, Low
	/// and High. The cast does no range check, so callers must keep the int in 0..2.
	/// </summary>
	public enum BloomModeList
	{
		Disabled = 0,
		Low = 1,
		High = 2,
	}

	public enum BlurModeList
	{
		Disabled = 0,
		Enabled = 1,
	}

	public enum ChromaModeList
	{
		Disabled = 0,
		Enabled = 1,
	}

	[HideInInspector]
	public SSAOModeList ssaoMode = SSAOModeList.Medium;
	[HideInInspector]
	public BloomModeList bloomMode = BloomModeList.High;
	[HideInInspector]
	public BlurModeList blurMode = BlurModeList.Enabled;
	[HideInInspector]
	public ChromaModeList chromaMode = ChromaModeList.Enabled;

	public Camera playerCamera;

	[HideInInspector]
	public int ssaoInt;
	[HideInInspector]
	public bool setDone;

	[HideInInspector]
	public bool setDoneBloom;
	[HideInInspector]
	public bool setDoneBlur;
	[HideInInspector]
	public bool setDoneChroma;

	[HideInInspector]
	public int bloomInt;
	[HideInInspector]
	public int blurInt;
	[HideInInspector]
	public int chromaInt;

	public void SetSSAO()
	{
		setDone = true;
		// Only the enum changes here; Settings_SetPostProc clears setDone but applies nothing from
		// ssaoInt.
		ssaoMode = (SSAOModeList)ssaoInt;
	}

	public void GetSSAO()
	{
	}

	public void SetBloom()
	{
		setDoneBloom = true;

		bloomMode = (BloomModeList)bloomInt;
	}

	public void GetBloom()
	{
		// playerCamera must carry a Bloom component, because GetComponent returns null otherwise
		// and reading enabled would throw.
		if (playerCamera.GetComponent<Bloom>().enabled == true)
		{
			// Cheap reads back as level 1 and any other quality as 2, matching the apply step
			// where level minus one gives the quality value.
			switch (playerCamera.GetComponent<Bloom>().quality)
			{
				case Bloom.BloomQuality.Cheap:
					bloomInt = 1;
					bloomMode = BloomModeList.Low;
					break;
				default:
					bloomInt = 2;
					bloomMode = BloomModeList.High;
					break;
			}
		}
		else
		{
			bloomInt = 0;
			bloomMode = BloomModeList.Disabled;
		}

		setDoneBloom = true;
	}

	public void SetBlur()
	{
		setDoneBlur = true;

		blurMode = (BlurModeList)blurInt;
	}

	public void GetBlur()
	{
		if (playerCamera.GetComponent<CameraMotionBlur>().enabled == true)
		{
			blurInt = 1;
			blurMode = BlurModeList.Enabled;
		}
		else
		{
			blurInt = 0;
			blurMode = BlurModeList.Disabled;
		}

		setDoneBlur = true;
	}

	public void SetChroma()
	{
		setDoneChroma = true;

		chromaMode = (ChromaModeList)chromaInt;
	}

	public void GetChroma()
	{
		if (playerCamera.GetComponent<VignetteAndChromaticAberration>().enabled == true)
		{
			chromaInt = 1;
			chromaMode = ChromaModeList.Enabled;
		}
		else
		{
			chromaInt = 0;
			chromaMode = ChromaModeList.Disabled;
		}

		setDoneChroma = true;
	}
}

/*
 * Fades UI Text elements to per-word target alphas, optionally staggered. Hiding fades them all to
 * zero and then deactivates a parent object. Showing runs on enable when doOnEnable is set, and
 * the K and L keys also trigger show and hide. fadeTo, fadeTime and delay are arrays that run
 * alongside wordsObj.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dreamzone_ShowWords : MonoBehaviour
{
	///<summary>
	///Var
	///<summary>
	[Header("Do OnEnable")]
	public bool doOnEnable;

	///<summary>
	///Var
	///<summary>
	[Header("Parent Holder")]
	public GameObject parentObj;

	///<summary>
	///Base Var
	///<summary>
	[Header("Base Var")]
	public Text[] wordsObj;
	public float[] fadeTo;
	public float[] fadeTime;

	///<summary>
	///Delay Var
	///<summary>
	[Header("Delay")]
	public bool useDelay;
	public float[] delay;

	void OnEnable()
	{
		if(doOnEnable)
			StartShowing();
	}

	void Update()
	{
		
		if(Input.GetKeyUp(KeyCode.K))
		{
			StartShowing();
		}

		if(Input.GetKeyUp(KeyCode.L))
		{
			StartHiding();
		}
	}

	///<summary>
	///Start Show words
	///<summary>
	public void StartShowing()
	{
		if(useDelay)
		{
			for(int i=0; i < wordsObj.Length; i++)
			{
				if(i > 0)
				{
					// Word i waits delay[i-1], and each delay counts from now. For example, delays
					// {1, 2} start words 1 and 2 at 1 and 2 seconds, while word 0 starts at once.
					wordsObj[i].DOFade(fadeTo[i], fadeTime[i]).SetDelay(delay[i-1]);
				}

				else
					wordsObj[i].DOFade(fadeTo[i], fadeTime[i]);
			}
		}

		else
		{
			for(int i=0; i < wordsObj.Length; i++)
			{
				wordsObj[i].DOFade(fadeTo[i], fadeTime[i]);
			}
		}
	}

	///<summary>
	///Start Hiding Words
	///<summary>
	public void StartHiding()
	{
		for(int i=0; i < wordsObj.Length; i++)
		{
			if(i == wordsObj.Length-1)
			{
				// Only the last word's tween hides the parent, so the fade times decide whether
				// other words are still fading at that moment.
				wordsObj[i].DOFade(0f, fadeTime[i]).OnComplete(() => HideParent());
			}

			else
				wordsObj[i].DOFade(0f, fadeTime[i]);
		}
	}

	void HideParent()
	{
		parentObj.SetActive(false);
	}
}

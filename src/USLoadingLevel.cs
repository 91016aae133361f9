using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen to black when asked, then loads the named scene asynchronously behind a pulsing
/// loading image.
/// </summary>
[WellFired.USequencerFriendlyName("Loading Level")]
[WellFired.USequencerEvent("-Custom/Loading Level")]
[WellFired.USequencerEventHideDuration]
public class USLoadingLevel : WellFired.USEventBase
{
	///<summary>
	///Fader Var
	///<summary>
	[Header("Fade Stuff")]
	public bool canFade;
	public Image fadeSprite;
	public float fadeIn = 0.3f;
	///<summary>
	///Base Level Var
	///<summary>
	[Header("Level")]
	public string levelToLoad;

	///<summary>
	///Base UI Var
	///<summary>
	[Header("Loading UI")]
	public Image loadingSprite;
    public Text loadingText;

	///<summary>
	/// Check if has called
	///<summary>
	private bool  called;
	private float alpha;

    ///<summary>
	///Start Event
	///<summary>
    public override void FireEvent()
    {
        if(!Application.isPlaying)
            return;

		//Fade
		if(canFade)
		{
			// With fading on, the load is not started here; Update starts it once the fade image
			// is nearly opaque.
			fadeSprite.DOFade(1f, fadeIn);
		}

		//No Fade
		else
		{
			loadingSprite.gameObject.SetActive(true);
        	loadingText.gameObject.SetActive(true);

        	// Without a fade the loading UI appears and the load starts straight away.
        	StartCoroutine("StartLoadingLevel");
		}
    }

    ///<summary>
	///Process Event
	///<summary>
    public override void ProcessEvent(float deltaTime)
    {

    }

    ///<summary>
    ///Update
    ///<summary>
    void Update()
	{
		//Can Fade
		if(canFade)
		{
			//Check if fading is done
			if(fadeSprite.color.a >= 0.91f && !called)
        	{
				//Call once
				called = true;

				//Load level
				loadingSprite.gameObject.SetActive(true);

				// The called flag guards this, since the alpha stays above the threshold on every
				// later frame. At 0.91 the fade is treated as done, a little before the tween
				// ends.
				StartCoroutine("StartLoadingLevel");
			}
		}
    }

    ///<summary>
    ///Loading script
    ///<summary>
    IEnumerator StartLoadingLevel()
    {
        loadingText.text = string.Empty;

        // Endless yoyo loop: the loading image goes from opaque to clear over 1 second and back
        // until the scene switches.
        loadingSprite.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

        AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);
		// Waits for the async load to finish; once the new scene replaces this one, the line after
		// it may not run.
		yield return async;

		Debug.Log("Loading complete");
    }

    ///<summary>
    ///Loop Text script
    ///<summary>
    IEnumerator LoopText()
    {
        while(true)
        {
            loadingText.text = "Loading";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading.";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading..";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading...";
            yield return new WaitForSeconds(0.5f);
        }
    }
}

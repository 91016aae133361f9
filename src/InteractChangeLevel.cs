/*
 * Fades a black image in while blocking player control. Once the fade completes, it shows a
 * pulsing loading sprite and loads levelToLoad asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class InteractChangeLevel : MonoBehaviour {

	[Header("Level")]
	public string levelToLoad;

	[Header("Fade")]
	public Image blackFadeImage;
	public float fadeIn = 0.7f;

	[Header("Loading UI")]
	public Image loadingSprite;
	public Text loadingText;

	void Start () {
	
	}

	void Update () {
	
	}

	public void Interact()
	{
		// Cleared before the fade starts. RainFollowPlayer also reads this flag and stops
		// following while it is false.
		GameManager.canBeControlled = false;

		blackFadeImage.DOFade(1f, fadeIn).OnComplete(delegate()
		{
		    StartCoroutine("StartLoadingLevel");
		});
	}

	IEnumerator StartLoadingLevel()
	{
		loadingSprite.gameObject.SetActive(true);
		
		loadingText.text = string.Empty;
		
		// A loop count of -1 repeats the yoyo fade between full and zero alpha until the scene
		// changes.
		loadingSprite.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

		AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);

	    // Yielding the AsyncOperation resumes this coroutine once loading completes.
	    yield return async;
	}

	IEnumerator LoopText()
	{
		while (true)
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

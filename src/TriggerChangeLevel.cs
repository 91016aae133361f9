/*
 * When the Player-tagged collider enters, optionally blocks player control, then disables this
 * trigger and starts an async load of levelToLoad. While the load runs, the loading image fades in
 * a loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TriggerChangeLevel : MonoBehaviour 
{
    /// <summary>
    /// When true, entry clears GameManager.canBeControlled, and nothing in this file sets it back.
    /// </summary>
    public bool deactivateController = false;

    [Header("Level")]
    public string levelToLoad;

    [Header("Loading UI")]
    public Image loadingSprite;
    public Text loadingText;

	void Start () 
	{
	}
	
	void OnTriggerEnter (Collider other) 
	{
		if ( (other.gameObject.tag == "Player") )
        {
            if (deactivateController)
            {
                GameManager.canBeControlled = false;
            }
            // The trigger turns off, so a second entry cannot load the level again.
            GetComponent<Collider>().enabled = false;
            // The coroutine is started by name, so the string must match the method name exactly.
            StartCoroutine("StartLoadingLevel");
		}
	}

    IEnumerator StartLoadingLevel()
    {

        loadingSprite.gameObject.SetActive(true);
        loadingText.text = string.Empty;
        // A loop count of -1 repeats the yoyo fade between the image's current alpha and 0 with no
        // end.
        loadingSprite.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

        // levelToLoad must name a scene that is in the build. Yielding the operation resumes the
        // coroutine only after loading finishes.
        AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);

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

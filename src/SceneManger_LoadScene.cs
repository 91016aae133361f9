/*
 * Loads levelToLoad asynchronously behind a loading screen. Start runs as a coroutine that blanks
 * the text, sets loadingSprite pulsing and waits for the load to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SceneManger_LoadScene : MonoBehaviour
{
    public string levelToLoad;

    public Image loadingSprite;
    public Text loadingText;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        loadingText.text = string.Empty;

        // A one-second fade to alpha 0 that yoyos back and forth; a loop count of -1 keeps it
        // repeating indefinitely.
        loadingSprite.DOFade(0, 1).SetLoops(-1, LoopType.Yoyo);

        AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);

        yield return async;

        Debug.Log("Loading complete");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows "Loading" followed by zero to three dots, changing every 0.5 s. The loop has no exit
    /// condition.
    /// </summary>
    IEnumerator LoopText()
    {
        while (true)
        {
            loadingText.text = "Loading";
            yield return new WaitForSeconds(.5f);
            loadingText.text = "Loading.";
            yield return new WaitForSeconds(.5f);
            loadingText.text = "Loading..";
            yield return new WaitForSeconds(.5f);
            loadingText.text = "Loading...";
            yield return new WaitForSeconds(.5f);
        }
    }
}

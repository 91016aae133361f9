/*
 * Shows a loading screen while another scene loads. Start runs as a coroutine: it blanks the text,
 * starts loadingSprite pulsing, begins an asynchronous load of levelToLoad and waits on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenu_Demo_LoadScene : MonoBehaviour
{
    public string levelToLoad;

    public Image loadingSprite;
    public Text loadingText;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        loadingText.text = string.Empty;

        // SetLoops(-1, Yoyo) repeats the one-second fade to alpha 0 and back with no end.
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
    /// Cycles the text through "Loading" and three dotted forms every half second, two seconds per
    /// cycle, with no exit from the loop.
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

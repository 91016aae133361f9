/*
 * A sequencer event that, when fired during play, shows the loading image with an endless yoyo
 * fade, clears the loading text and loads levelToLoad asynchronously. ProcessEvent does nothing,
 * so all the work happens once in FireEvent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

using WellFired;
[USequencerFriendlyName("Load Level")]
[USequencerEvent("-Custom/Load Level")]
[USequencerEventHideDuration]
public class USCustomLoadingLevel : USEventBase
{
    [Header("Level")]
    public string levelToLoad;

    [Header("Loading UI")]
    public Image loadingSprite;
    public Text loadingText;

    public override void FireEvent()
    {
        // Firing outside play mode returns at once, so neither the scene load nor the tween runs
        // then.
        if (!Application.isPlaying)
            return;

        // Started by name, so the string must match the coroutine's method name exactly.
        StartCoroutine("StartLoadingLevel");
    }

    public override void ProcessEvent(float deltaTime)
    {
    }

    IEnumerator StartLoadingLevel()
    {

        loadingSprite.gameObject.SetActive(true);
        loadingText.text = string.Empty;
        // A loop count of -1 makes the fade repeat with no end while the scene loads.
        loadingSprite.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

        // levelToLoad must name a scene that is in the build, and the coroutine resumes only after
        // loading completes.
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

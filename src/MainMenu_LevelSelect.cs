/*
 * Loads the scene named in levelToLoad after a half-second fade to black, triggered by a confirm
 * key in Update or by a direct DoButton call.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu_LevelSelect : MonoBehaviour {

    public string levelToLoad;

    [Header("Fade UI")]
    public Image fadeBlack;

    [Header("Loading UI")]
    public Image loadingSprite;

    private SettingButtonEnabler enabler;

    private void Start()
    {
        if (enabler == null)
        {
            enabler = GetComponent<SettingButtonEnabler>();
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so the enabler is normally fetched here, and Start fetches it
    /// only if it is still missing.
    /// </summary>
    private void OnEnable()
    {
        if (enabler == null)
        {
            enabler = GetComponent<SettingButtonEnabler>();
        }
    }

    void Update () {
        if (enabler.enabled)
        {
            // Requiring the overlay alpha to be exactly 0 blocks further presses once the fade has
            // begun raising it; held movement axes also block confirm.
            if (fadeBlack.color.a == 0 && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
            {
                if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
                {
                    fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate {
                        StartCoroutine(StartLoadingLevel());
                    });
                }
            }
        }
	}

    public void DoButton()
    {
        if (fadeBlack.color.a == 0)
        {
            fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate {
                StartCoroutine(StartLoadingLevel());
            });
        }
    }

    IEnumerator StartLoadingLevel()
    {
        loadingSprite.gameObject.SetActive(true);
        // Pulses the loading sprite's alpha between its current value and 0 until the new scene
        // replaces this one.
        loadingSprite.DOFade(0, 1.0f).SetLoops(-1, LoopType.Yoyo);
        AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);
        yield return async;
        Debug.Log("Loading complete");
    }
}

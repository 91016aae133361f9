/*
 * Handles the main menu's New Game button: on confirm it fades to black and loads the opening
 * scene, sends the menu to its reset step when progress exists, or, for the locked menu, loads a
 * separate locked opening scene. DoButton picks the branch, and the fade's completion callback
 * calls DoReset or DoResetLocked. Those start the coroutines that show the loading sprite and load
 * the scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenu_NewGame : MonoBehaviour {

    public MainMenuExplorer menuExplorer;

    [Header("Fade UI")]
    public Image fadeBlack;

    [Header("Loading UI")]
    public Image loadingSprite;
    public Text loadingText;

    [Header("Android Unlock Stuff")]
    public bool isLockedMenu;

    private SettingButtonEnabler enabler;
    /// <summary>
    /// Set on the first accepted press and never cleared by this class, so later presses do
    /// nothing.
    /// </summary>
    [HideInInspector]
    public bool buttonDone;

    // Use this for initialization
    void OnEnable () {
        enabler = GetComponent<SettingButtonEnabler>();
	}

    void Update () {
        if (!MainMenuExplorer.canInteract)
        {
            return;
        }
        if (enabler.enabled)
        {
            // Listens on joystick button 0 directly, unlike the other menu buttons, which read
            // GameManager.static_jumpButton_Pad.
            if (Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetKeyUp(KeyCode.Return))
            {
                DetectAndroidTV.buttonPressed = true;
                DoButton();
            }
        }
    }

    public void DoButton()
    {
        // The locked menu ignores saved progress and always goes to the locked scene.
        if (isLockedMenu)
        {
            if (!buttonDone)
            {
                buttonDone = true;
                fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate
                {
                    DoResetLocked();
                });
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("keyReachedLevel"))
            {
                int savedLevel = PlayerPrefs.GetInt("keyReachedLevel");

                // Progress above 0 hands over to the explorer's Reset menu instead of loading; a
                // value of 0 or below, or no key at all, starts a new game right away.
                if (savedLevel > 0)
                {
                    if (!buttonDone)
                    {
                        buttonDone = true;
                        menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Reset);
                    }
                }
                else
                {
                    if (!buttonDone)
                    {
                        buttonDone = true;
                        fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate
                        {
                            DoReset();
                        });
                    }
                }
            }
            else
            {
                if (!buttonDone)
                {
                    buttonDone = true;
                    fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate
                    {
                        DoReset();
                    });
                }
            }
        }
    }

    private void DoReset()
    {
        loadingSprite.gameObject.SetActive(true);
        StartCoroutine(StartLoadingLevel());
    }
    
    IEnumerator StartLoadingLevel()
    {
        loadingText.text = string.Empty;
        // Clears the loading text and loops the sprite's alpha to 0 and back every second while
        // the scene loads.
        loadingSprite.DOFade(0, 1.0f).SetLoops(-1, LoopType.Yoyo);
        AsyncOperation async = SceneManager.LoadSceneAsync("00_W00");
        yield return async;
        Debug.Log("Loading complete");
    }

    private void DoResetLocked()
    {
        loadingSprite.gameObject.SetActive(true);
        StartCoroutine(StartLoadingLevelLocked());
    }

    IEnumerator StartLoadingLevelLocked()
    {
        loadingText.text = string.Empty;
        loadingSprite.DOFade(0, 1.0f).SetLoops(-1, LoopType.Yoyo);
        // Same load as StartLoadingLevel, but of the locked opening scene.
        AsyncOperation async = SceneManager.LoadSceneAsync("00_W00_LOCKED");
        yield return async;
        Debug.Log("Loading complete");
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

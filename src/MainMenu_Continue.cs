/*
 * Handles the main menu's Continue button: on confirm it reads the saved progress index and either
 * loads that level's scene after a fade to black or, for a finished run, opens the level select
 * menu. Update listens for confirm only while MainMenuExplorer allows interaction and this
 * button's enabler is on. It then calls DoButton, which starts the fade whose completion runs the
 * loading coroutine.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu_Continue : MonoBehaviour {

    public MainMenuExplorer menuExplorer;

    [Header("Fade UI")]
    public Image fadeBlack;

    [Header("Loading UI")]
    public Image loadingSprite;
    public Text loadingText;

    private SettingButtonEnabler enabler;
    private int savedLevelInt = -1;
    private Text _text;
    /// <summary>
    /// Scene names indexed by the saved keyReachedLevel value, 0 to 24; a saved 3 loads
    /// "02_W01_P02".
    /// </summary>
    private string[] levels = { "00_W00", "00_W01_P01", "01_W01_P01_Dream", "02_W01_P02", "03_W01_P03", "04_W01_P03_Dream", "05_W01_P04", "01_W02_P01", "02_W02_P01_Dream", "03_W02_P02", "04_W02_P03", "05_W02_P03_Dream", "06_W02_P04", "01_W03_P01", "02_W03_P02", "03_W03_P03", "04_W03_P04", "05_W03_P04_Dream", "06_W03_P05", "07_W03_P06", "09_W03_P07", "01_W04_P01", "02_W04_P02", "03_W04_P03", "04_W04_P04" };

    private void OnEnable()
    {
        enabler = GetComponent<SettingButtonEnabler>();
        _text = GetComponent<Text>();
    }

    void Update () {
        if (!MainMenuExplorer.canInteract)
        {
            return;
        }
        if (enabler.enabled)
        {
            if (Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return))
            {
                DetectAndroidTV.buttonPressed = true;
                DoButton();
            }
        }
	}

    public void DoButton()
    {
        if (Application.isEditor)
        {
            menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Select);
            return;
        }
        // The button acts only while its label is more than half opaque; with no saved key nothing
        // happens.
        if (_text.color.a > 0.5f)
        {
            if (PlayerPrefs.HasKey("keyReachedLevel"))
            {
                savedLevelInt = PlayerPrefs.GetInt("keyReachedLevel");

                if (savedLevelInt > 0)
                {
                    // 24 is the last index of levels, so any value from 24 up opens level select
                    // instead of loading a scene.
                    if (savedLevelInt >= 24)
                    {
                        menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Select);
                    }
                    else
                    {
                        // The scene load starts only after the half-second fade to black finishes.
                        // A fade from an earlier press is killed, so the level loads once.
                        fadeBlack.DOKill();
                        fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate {
                            StartCoroutine(StartLoadingLevel(savedLevelInt));
                        });
                    }
                }
                else
                {
                    // A saved value of 0 or below loads the first scene, index 0.
                    fadeBlack.DOKill();
                    fadeBlack.DOFade(1.0f, 0.5f).OnComplete(delegate {
                        StartCoroutine(StartLoadingLevel(0));
                    });
                }
            }
        }
    }

    IEnumerator StartLoadingLevel(int levelIndex)
    {
        loadingSprite.gameObject.SetActive(true);
        loadingText.text = string.Empty;
        // Loops the loading sprite's alpha down to 0 and back, one second each way, until the
        // scene changes.
        loadingSprite.DOFade(0, 1.0f).SetLoops(-1, LoopType.Yoyo);
        AsyncOperation async = SceneManager.LoadSceneAsync(levels[levelIndex]);
        // The coroutine resumes only once the async load has finished.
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

/*
 * Starts a level load from a settings button. It disables control and pausing, fades fadeSprite to
 * opaque with DOTween, then shows a pulsing loading sprite while levelToLoad loads asynchronously.
 * The done flag lets the sequence start once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Settings_Reset : MonoBehaviour
{
    public GameObject pauseUI;

    public Image fadeSprite;
    public Image loadingSprite;
    public Text loadingText;

    public string levelToLoad = string.Empty;

    public float fadeIn = 0.30f;
    float alpha;

    SettingButtonEnabler enabler;

    bool called;
    bool done;

    void Start()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }
    }

    void OnEnable()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }
    }

    void Update()
    {
        // This row has no selected flag, so it reacts only while its enabler is enabled, and only
        // once all movement axes rest.
        if (enabler.enabled && !done && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
        {
            if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
            {
                DoButton();
            }
        }
    }

    public void DoButton()
    {
        // Start loading
        if (!done)
        {
            // Set before the fade starts, so presses during the tween are ignored. Nothing clears
            // it.
            done = true;
            GameManager.canBeControlled = false;
            GameManager.static_canPause = false;

            // Fades alpha to 1 over fadeIn seconds (0.30 by default). The coroutine is started by
            // name only once the screen is fully covered.
            fadeSprite.DOFade(1, fadeIn).OnComplete(() => {

                StartCoroutine("StartLoadingLevel");
            });
        }
    }


    IEnumerator StartLoadingLevel()
    {
        loadingSprite.gameObject.SetActive(true);
        loadingText.text = string.Empty;

        // A loop count of -1 with Yoyo pulses alpha from its current value to 0 over 1 second and
        // back, indefinitely.
        loadingSprite.DOFade(0, 1f).SetLoops(-1, LoopType.Yoyo);

        AsyncOperation async = SceneManager.LoadSceneAsync(levelToLoad);

        yield return async;

        Debug.Log("Loading complete");
    }

    /// <summary>
    /// Four states at 0.5 seconds each give a 2-second cycle that repeats until the coroutine is
    /// stopped.
    /// </summary>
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

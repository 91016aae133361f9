/*
 * Confirms the reset prompt. When highlighted and confirm is released, it fades to black, deletes
 * the saved reached-level key, shows a pulsing loading sprite and loads scene "00_W00"
 * asynchronously. On PS4 and Xbox One it does nothing, and on Switch it loads the scene at once
 * without fading or deleting the key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class ResetMenu_Yes : MonoBehaviour
{

	public MainMenuExplorer menuExplorer;

	[Header("Fade UI")]
	public Image fadeBlack;

	[Header("Loading UI")]
	public Image loadingSprite;
	public Text loadingText;

	private SettingButtonEnabler enabler;
	private bool buttonDone;

	private MainMenuExplorer mainMenuExp;

	private void OnEnable()
	{
		enabler = GetComponent<SettingButtonEnabler>();
		// Found at runtime rather than through the serialized menuExplorer field, and disabled
		// during the fade.
		mainMenuExp = FindObjectOfType<MainMenuExplorer>();
	}

	private void Update()
	{
		if (enabler.enabled)
		{
			if (Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return))
			{
				if (!buttonDone)
					DoButton();
			}
		}
	}

	public void DoButton()
	{
		if (Application.platform == RuntimePlatform.PS4)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.Switch)
		{
			StartCoroutine(StartLoadingLevel());
			return;
		}
		else if (Application.platform == RuntimePlatform.XboxOne)
		{
			return;
		}

		// Disabling its own enabler stops this Update from calling DoButton again. Disabling the
		// explorer stops menu navigation while the fade runs.
		enabler.enabled = false;
		mainMenuExp.enabled = false;

		//Fade nero
		fadeBlack.DOFade(1, 0.5f).OnComplete(() =>
		{
			DoReset();
		});
	}

	private void DoReset()
	{
		loadingSprite.gameObject.SetActive(true);
		loadingText.text = string.Empty;

		// Only the reached-level key is removed; other saved preferences, such as language, are
		// kept.
		PlayerPrefs.DeleteKey("keyReachedLevel");

		StartCoroutine(StartLoadingLevel());
	}

	private IEnumerator StartLoadingLevel()
	{
		// Loops forever, pulsing the sprite alpha between its current value and 0 until the scene
		// change replaces it.
		loadingSprite.DOFade(0, 1f).SetLoops(-1, LoopType.Yoyo);

		AsyncOperation async = SceneManager.LoadSceneAsync("00_W00");
		yield return async;

		Debug.Log("Loading complete");
	}

	private IEnumerator LoopText()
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

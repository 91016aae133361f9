/*
 * Handles the unlock button. If "keyGameUnlocked" is missing or 0, it asks IAPHandler for the
 * non-consumable purchase. Otherwise it fades to black, shows a pulsing loading sprite and loads
 * the main menu scene asynchronously. buttonDone makes repeated presses start only one fade and
 * load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UnlockGameButton : MonoBehaviour
{	
	
	[Header("Fade UI")]
	public Image fadeBlack;
	
	[Header("Loading UI")]
	public Image loadingSprite;
	
	SettingButtonEnabler enabler;
	IAPHandler iapHandler;
	
	[HideInInspector]
	public bool buttonDone;
	
	void Start()
	{
	
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (iapHandler == null){ iapHandler = FindObjectOfType<IAPHandler>(); }
	
	}
	
	void OnEnable()
	{
		
		
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (iapHandler == null){ iapHandler = FindObjectOfType<IAPHandler>(); }
		
	}
	
	void Update()
	{
	
			// A confirm press counts only while the enabler is on and no direction is held on
			// either axis.
			if (enabler.enabled && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
			{
				if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					DetectAndroidTV.buttonPressed = true;
					DoButton();
				}
			}
	
	}
	
	
	public void DoButton ()
	{
	
			int buttonId = 0;
			
			if (PlayerPrefs.HasKey("keyGameUnlocked"))
			{
				buttonId = PlayerPrefs.GetInt("keyGameUnlocked");
			}else 
			{
				buttonId = 0;
			}
			
			// With no purchase recorded, a missing IAPHandler means the press does nothing.
			if (buttonId == 0)
			{
				if (iapHandler != null)
				{
					iapHandler.BuyNonConsumable();	
				}
			}
			else
			{
				if(!buttonDone)
				{
				buttonDone = true;
					fadeBlack.DOFade(1.0f, 0.5f).OnComplete(
					() => 
					{		
						DoLoadingAlreadyUnlocked();
					}
				);
				}
			}
	
	}
	
	void DoLoadingAlreadyUnlocked ()
	{
		loadingSprite.gameObject.SetActive(true);
		StartCoroutine (StartLoadingLevelUnlocked());
	}
	
	
	IEnumerator StartLoadingLevelUnlocked ()
	{
	
			// A yoyo fade with -1 loops keeps pulsing the sprite until the new scene replaces this
			// one.
			loadingSprite.DOFade(0f, 1.0f).SetLoops(-1, LoopType.Yoyo);

			AsyncOperation async = SceneManager.LoadSceneAsync ("01_MainMenu");
			// Yielding the AsyncOperation resumes the coroutine only after the scene has finished
			// loading.
			yield return async;
			
			Debug.Log ("Loading complete");

	}
 
}

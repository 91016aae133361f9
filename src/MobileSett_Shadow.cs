/*
 * Toggles shadows from a settings menu. Index 0 means on and 1 means off, saved under "keyShadow"
 * outside the editor. The value is copied into SetResOnAwake.shadowEnabled and applied with
 * SetShadow, and a check sprite shows the state. Joystick button 1 triggers it when doWithButton
 * is set. Otherwise Return or the pad jump button triggers it while the enabler is on and no
 * direction is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileSett_Shadow : MonoBehaviour
{	

	public Image checkRnd;
	public Sprite checkYes;
	public Sprite checkNo;
	
	[Space(10)]
	public bool doWithButton;
	
	SettingButtonEnabler enabler;
	
	SetResOnAwake resManager;
	
	int shadowIndex;
	
	void Start()
	{
	
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyShadow") && ! Application.isEditor)
			{ shadowIndex = PlayerPrefs.GetInt("keyShadow"); }
			UpdateText();
	
	}
	
	void OnEnable()
	{
		
		
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyShadow") && ! Application.isEditor)
			{ shadowIndex = PlayerPrefs.GetInt("keyShadow"); }
			UpdateText();
		
	}
	
	void Update()
	{
	
		if (doWithButton)
		{
			if (Input.GetKeyUp(KeyCode.JoystickButton1))
			{	
				DetectAndroidTV.buttonPressed = true;
				DoButton();
			}
		}
		else
		{
			if (enabler.enabled && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
			{
				if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					DoButton();
				}
			}
		}
	
	}
	
	public void DoButton ()
	{
	
			// 0 becomes 1, and 1 becomes 2, which the next check wraps to 0, so the two states
			// alternate on each press.
			if (shadowIndex <= 2)
			{ shadowIndex += 1; }
			
			if (shadowIndex == 2)
			{ shadowIndex = 0; }
			
			if (! Application.isEditor)
			{ PlayerPrefs.SetInt("keyShadow", shadowIndex); }
			
			if (shadowIndex == 0)
			{ resManager.shadowEnabled = true; }
			if (shadowIndex == 1)
			{ resManager.shadowEnabled = false; }
			
			UpdateText();
			resManager.SetShadow();
			
			
			
	
	}
	
	void UpdateText()
	{
	
		// checkYes marks shadows on (0) and checkNo marks them off (1). Any other index leaves the
		// sprite unchanged.
		if (shadowIndex == 0)
		{ checkRnd.sprite = checkYes; }
		if (shadowIndex == 1)
		{ checkRnd.sprite = checkNo; }
	
	}
	
}

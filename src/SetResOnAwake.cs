/*
 * Applies display settings at startup and on request from the settings menus. Awake keeps the
 * screen from sleeping and records the aspect ratio. Unless the height is already 720, 600 or 480,
 * it loads the saved resolution, quality and shadow choices (on devices only) and then applies
 * shadows, quality and resolution in that order. SetRes chooses a size from the mode and the
 * aspect-ratio band, while SetQuality and SetShadow write their fields into QualitySettings. All
 * three return without doing anything in the editor.
 */
using UnityEngine;

public class SetResOnAwake : MonoBehaviour
{	

	public enum ResMode
	{
		High,
		Mid,
		Low,
		VeryLow
	};
	public enum Quality
	{
		High,
		Mid,
		Low
	};
	
	[Space(10)]
	public ResMode _resMode;
	
	[Space(10)]
	public Quality _quality;
	[Space(10)]
	public bool shadowEnabled = true;
	
	/// <summary>
	/// Width divided by height, measured once in Awake. Later SetRes calls reuse this startup
	/// ratio.
	/// </summary>
	float screenRatio;
	
	void Awake()
	{
		if(Screen.sleepTimeout != SleepTimeout.NeverSleep)
		{Screen.sleepTimeout = SleepTimeout.NeverSleep;}
		
		if (screenRatio == 0){ screenRatio = (float)Screen.width / Screen.height;	 }
		
		// These are heights SetRes itself can produce. When the screen already has one of them, no
		// saved settings are loaded and nothing is applied here.
		if (Screen.height != 720 && Screen.height != 600 && Screen.height != 480)
		{
		
		     	// In the editor the Inspector values are kept, but the three Set calls below still
		     	// run and return at once.
		     	if (!Application.isEditor)
				{
					if (PlayerPrefs.HasKey("keyResolution"))
					{
						int val = PlayerPrefs.GetInt("keyResolution");
						if (val == 0)
						{ _resMode = ResMode.High; }
						if (val == 1)
						{ _resMode = ResMode.Mid; }
						if (val == 2)
						{ _resMode = ResMode.Low; }
						if (val == 3)
						{ _resMode = ResMode.VeryLow; }
					}
					
					if (PlayerPrefs.HasKey("keyQuality"))
					{
						int val = PlayerPrefs.GetInt("keyQuality");
						if (val == 0)
						{ _quality = Quality.High; }
						if (val == 1)
						{ _quality = Quality.Mid; }
						if (val == 2)
						{ _quality = Quality.Low; }
					}
					
					if (PlayerPrefs.HasKey("keyShadow"))
					{
						int val = PlayerPrefs.GetInt("keyShadow");
						if (val == 0)
						{ shadowEnabled = true; }
						if (val == 1)
						{ shadowEnabled = false; }
					}
					
					
				}
		
		
				SetShadow();
				SetQuality();
				SetRes();
		
		}
		
	}
	
	public void SetRes ()
	{
	
		
		if (Application.isEditor)
		{return;}
		// Ratio bands are 1.9 and up, 1.3 to 1.4, 1.7 to 1.8, and 1.6 to below 1.69. Any other
		// ratio, such as 1.5 or 1.85, takes the final branch's sizes. For example, a 2560x1280
		// screen has a ratio of 2.0, so High requests 1440x720. Each mode keeps the height at 720,
		// 600, 480 or 360 and scales the width to the band. Every request is windowed at a
		// preferred 30 Hz.
		if (screenRatio >= 1.9f)
		{
		
			if (_resMode == ResMode.High)
			{	Screen.SetResolution(1440, 720, false, 30);	}
			if (_resMode == ResMode.Mid)
			{	Screen.SetResolution(1200, 600, false, 30);	}
			if (_resMode == ResMode.Low)
			{	Screen.SetResolution(960, 480, false, 30);	}
			if (_resMode == ResMode.VeryLow)
			{	Screen.SetResolution(720, 360, false, 30);	}
		
		}
		else
		if (screenRatio >= 1.3f && screenRatio <= 1.4f)
		{
			 
				 if (_resMode == ResMode.High)
				{	Screen.SetResolution(960, 720, false, 30);	}
			 
				if (_resMode == ResMode.Mid)
				{	Screen.SetResolution(800, 600, false, 30);	}
				if (_resMode == ResMode.Low)
				{	Screen.SetResolution(640, 480, false, 30);	}
				if (_resMode == ResMode.VeryLow)
				{	Screen.SetResolution(480, 360, false, 30);	}
				
				
		}
		else
		if (screenRatio >= 1.7f && screenRatio <= 1.8f)
		{
		
				 if (_resMode == ResMode.High)
				{	Screen.SetResolution(1280, 720, false, 30);	}
				 
				
				
				if (_resMode == ResMode.Mid)
				{	
					Screen.SetResolution(1066, 600, false, 30);
				}
				if (_resMode == ResMode.Low)
				{	
					Screen.SetResolution(853, 480, false, 30);
				}
				if (_resMode == ResMode.VeryLow)
				{	Screen.SetResolution(640, 360, false, 30);	}
				
		
		}
		else
		if (screenRatio >= 1.6f && screenRatio < 1.69f)
		{
		
				 if (_resMode == ResMode.High)
				{	Screen.SetResolution(1152, 720, false, 30);	}
				 
				
				
				if (_resMode == ResMode.Mid)
				{	
					Screen.SetResolution(960, 600, false, 30);
				}
				if (_resMode == ResMode.Low)
				{	
					Screen.SetResolution(768, 480, false, 30);
				}
				if (_resMode == ResMode.VeryLow)
				{	Screen.SetResolution(576, 360, false, 30);	}
				
		
		
		
		}else{
		
				 if (_resMode == ResMode.High)
				{	Screen.SetResolution(1280, 720, false, 30);	}
				 
				
				
				if (_resMode == ResMode.Mid)
				{	
					Screen.SetResolution(1066, 600, false, 30);
				}
				if (_resMode == ResMode.Low)
				{	
					Screen.SetResolution(853, 480, false, 30);
				}
				if (_resMode == ResMode.VeryLow)
				{	Screen.SetResolution(640, 360, false, 30);	}
		
		
		
		
		} // END of screenRatio
				
	}
	
	
	public void SetQuality ()
	{
	
		if (Application.isEditor)
		{return;}
		
		// 5, 4 and 3 are indices into the project's quality level list. Passing true also applies
		// expensive changes immediately.
		if (_quality == Quality.High)
		{	QualitySettings.SetQualityLevel(5, true);	}
		if (_quality == Quality.Mid)
		{	QualitySettings.SetQualityLevel(4, true);	}
		if (_quality == Quality.Low)
		{	QualitySettings.SetQualityLevel(3, true);	}
	
	}
	
	public void SetShadow ()
	{
	
		if (Application.isEditor)
		{return;}
		
	
				// On limits shadows to hard shadows only, and off disables them entirely.
				if (shadowEnabled)
				{QualitySettings.shadows = ShadowQuality.HardOnly;	}
				if (!shadowEnabled)
				{QualitySettings.shadows = ShadowQuality.Disable;	}
		
		
	
	}

}

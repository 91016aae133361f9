using UnityEngine;

using UnityEngine.UI;

public class SettingsScreen_Reset : MonoBehaviour
{
    public AntialiasingManager antiaMngr;
    public Text gammaCorrText;
    public Text antiaMngrText;

	void Start ()
    {
	
	}


	void Update ()
    {	
	}


    /// <summary>
    /// Sets antialiasing back to index 0, applied and saved, and brightness to 1.0, and writes both
    /// labels directly.
    /// </summary>
    public void Settings_Reset()
    {
        //Reset para o antialiasing
        antiaMngr.aliasingInt = 0;
        antiaMngr.SetAntialiasing();

        //Reset a Gamma Correction
        GammaCorrection.global_brightnessAmount = 1.0f;
        // A float joined to a string prints without trailing zeros, so 1.0f shows as "1".
        gammaCorrText.text = "Gamma Correction: " + GammaCorrection.global_brightnessAmount;


        //Mudando os arquivos do UI
        antiaMngrText.text = "Antialiasing: Disabled";
    }
}

/*
 * Settings row that toggles the vignette. Start sets the label from vignetteMngr.vignetteInt.
 * While the console selection script has set selected, each left or right push steps vignetteInt
 * within 0 to 1. The value is applied with SetVignette, and the label is read from the static
 * vignetteModeString.
 */
using UnityEngine;

using UnityEngine.UI;

public class SettingsScreen_Vignette : MonoBehaviour
{
    public VignetteManager vignetteMngr;
    public Text vignetteSettText;

    [HideInInspector]
    public bool selected;
    private bool moved;

    void Start()
    {
        // Only 0 and 1 have a label; any other value leaves the text unchanged.
        switch (vignetteMngr.vignetteInt)
        {
            case 0:
                vignetteSettText.text = "Vignette: Disabled";
                break;

            case 1:
                vignetteSettText.text = "Vignette: Enabled";
                break;
        }
    }


    void Update()
    {
        if (selected)
        {
            //Se apertar para a esquerda no game, muda o valor
            if ((Input.GetAxisRaw("Horizontal") < 0) || (Input.GetAxisRaw("DPad_X") < 0) && (Input.GetAxisRaw("Vertical") == 0) && (Input.GetAxisRaw("DPad_Y") == 0))
            {
                if (!moved)
                {
                    moved = true;

                    vignetteMngr.vignetteInt -= 1;
                    // Left from 0 gives -1, which is clamped to 0, so the row doesn't wrap.
                    // SetVignette and the label update still run.
                    vignetteMngr.vignetteInt = Mathf.Clamp(vignetteMngr.vignetteInt, 0, 1);

                    vignetteMngr.SetVignette();

                    vignetteSettText.text = "Vignette: " + VignetteManager.vignetteModeString;
                }
            }
            else if ((Input.GetAxisRaw("Horizontal") > 0) || (Input.GetAxisRaw("DPad_X") > 0) && (Input.GetAxisRaw("Vertical") == 0) && (Input.GetAxisRaw("DPad_Y") == 0))
            {
                if (!moved)
                {
                    moved = true;

                    vignetteMngr.vignetteInt += 1;
                    // Right from 1 gives 2, which is clamped to 1.
                    vignetteMngr.vignetteInt = Mathf.Clamp(vignetteMngr.vignetteInt, 0, 1);

                    vignetteMngr.SetVignette();

                    vignetteSettText.text = "Vignette: " + VignetteManager.vignetteModeString;
                }
            }
            else if ((Input.GetAxisRaw("Horizontal") == 0) && (Input.GetAxisRaw("DPad_X") == 0))
            {
                // Cleared only when both horizontal axes read 0, so holding a direction changes
                // the value once.
                if (moved)
                {
                    moved = false;
                }
            }
        }
    }
}

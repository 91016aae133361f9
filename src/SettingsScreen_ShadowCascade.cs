/*
 * Settings row for the shadow cascade count. Start sets the label from
 * QualitySettings.shadowCascades. While selected is set, each left or right push steps
 * cascaMngr.shadCascInt by one within 0 to 2. The new value is applied with SetCascade, and the
 * label is read from the static shadCascString.
 */
using UnityEngine;

using UnityEngine.UI;

public class SettingsScreen_ShadowCascade : MonoBehaviour
{
    public ShadowsCascadeManager cascaMngr;
    public Text antiaMngrText;

    [HideInInspector]
    public bool selected;
    private bool moved;

    void Start()
    {
        // Only 0, 2 and 4 cascades have a label; any other count leaves the text as it was.
        switch (QualitySettings.shadowCascades)
        {
            case 0:
                antiaMngrText.text = "Shadows Cascades: No Cascades";
                break;

            case 2:
                antiaMngrText.text = "Shadows Cascades: Two Cascades";
                break;

            case 4:
                antiaMngrText.text = "Shadows Cascades: Four Cascades";
                break;
        }
    }


    void Update()
    {
        if (selected)
        {
            // The zero checks on Vertical and DPad_Y apply to both the Horizontal and the DPad_X
            // test, so a push held with vertical input does not count.
            if (((Input.GetAxisRaw("Horizontal") < 0) || (Input.GetAxisRaw("DPad_X") < 0)) && (Input.GetAxisRaw("Vertical") == 0) && (Input.GetAxisRaw("DPad_Y") == 0))
            {
                if (!moved)
                {
                    moved = true;

                    cascaMngr.shadCascInt -= 1;
                    // At 0, left gives -1, which is clamped back to 0. SetCascade and the label
                    // update still run.
                    cascaMngr.shadCascInt = Mathf.Clamp(cascaMngr.shadCascInt, 0, 2);

                    cascaMngr.SetCascade();

                    antiaMngrText.text = "Shadows Cascades: " + ShadowsCascadeManager.shadCascString;
                }
            }
            else if (((Input.GetAxisRaw("Horizontal") > 0) || (Input.GetAxisRaw("DPad_X") > 0)) && (Input.GetAxisRaw("Vertical") == 0) && (Input.GetAxisRaw("DPad_Y") == 0))
            {
                if (!moved)
                {
                    moved = true;

                    cascaMngr.shadCascInt += 1;
                    // At 2, right gives 3, which is clamped back to 2.
                    cascaMngr.shadCascInt = Mathf.Clamp(cascaMngr.shadCascInt, 0, 2);

                    cascaMngr.SetCascade();

                    antiaMngrText.text = "Shadows Cascades: " + ShadowsCascadeManager.shadCascString;
                }
            }
            else if ((Input.GetAxisRaw("Horizontal") == 0) && (Input.GetAxisRaw("DPad_X") == 0))
            {
                // The latch clears only once both horizontal axes are at 0, so a held push steps
                // once.
                if (moved)
                {
                    moved = false;
                }
            }
        }
    }
}

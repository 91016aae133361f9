using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps texture quality held in textureMngr.textureQualityInt across four levels, 0..3. Each push
/// writes and clamps that field, calls SetTextureQuality, and relabels from the field. Raw stick
/// and d-pad input with a moved latch gives one step per push, while the enabler is enabled or
/// selected is set.
/// </summary>
public class Settings_Texture : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public TextureQualityManager textureMngr;

    public Text textureText;

    [HideInInspector]
    public bool selected;

    SettingButtonEnabler enabler;

    bool moved;

    void Start()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Fetch and print text fields
        UpdateText();
    }

    void OnEnable()
    {
        // Enabler

        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Update Text
        UpdateText();
    }

    public void UpdateText()
    {
        // Index 0 is EIGHTH and 3 is FULL, so higher numbers mean larger fractions. Any other
        // value leaves the text unchanged.
        switch(textureMngr.textureQualityInt)
        {
            case 0:
                textureText.text = "EIGHTH";
                break;

            case 1:
                textureText.text = "QUARTER";
                break;

            case 2:
                textureText.text = "HALF";
                break;

            case 3:
                textureText.text = "FULL";
                break;
        }
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Left
            if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                if (!moved)
                {
                    // The latch stops a held direction from stepping every frame.
                    moved = true;

                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // For example, at 0 a left push gives -1, which clamps to 0. The sound and
                    // SetTextureQuality still run with the unchanged level.
                    textureMngr.textureQualityInt -= 1;
                    textureMngr.textureQualityInt = Mathf.Clamp(textureMngr.textureQualityInt, 0, 3);

                    // Clamping comes before applying, so the manager only receives 0..3 from this
                    // row.
                    textureMngr.SetTextureQuality();
                    UpdateText();
                }
            }

            else if ((Input.GetAxisRaw("Horizontal") > 0 || Input.GetAxisRaw("DPad_X") > 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                if (!moved)
                {
                    moved = true;

                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // At 3, a right push gives 4, which clamps back to 3.
                    textureMngr.textureQualityInt += 1;
                    textureMngr.textureQualityInt = Mathf.Clamp(textureMngr.textureQualityInt, 0, 3);

                    textureMngr.SetTextureQuality();
                    UpdateText();
                }
            }

            // Turn movement key back off

            else if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0 && moved)
            {
                // Clears only when both horizontal axes read exactly 0.
                moved = false;
            }
        }
    }
}

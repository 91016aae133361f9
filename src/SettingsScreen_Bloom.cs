/*
 * Toggles bloom between 0 and 1 from left/right stick or D-pad input while this row is flagged
 * selected. Each step is written to the bloom manager and shown on the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen_Bloom : MonoBehaviour
{
	public BloomManager bloomMngr;
	public Text bloomSettText;

	[HideInInspector]
	public bool selected;
	/// <summary>
	/// This latch is set on the first frame of a push, so a held direction steps only once. It
	/// clears only when both horizontal axes read zero.
	/// </summary>
	bool moved;

	void Start()
	{
		// Any value other than 0 or 1 leaves the label text as it was set in the scene.
		switch (bloomMngr.bloomInt)
		{
			case 0:
				bloomSettText.text = "Bloom: Disabled";
				break;
			case 1:
				bloomSettText.text = "Bloom: Enabled";
				break;
		}
	}

	void Update()
	{
		if (selected)
		{
			// The vertical and D-pad Y checks apply to both the D-pad term and the Horizontal axis.
			if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				if (!moved)
				{
					moved = true;

					bloomMngr.bloomInt--;
					// The clamp keeps the value in 0..1, so pressing left at 0 leaves it at 0 but
					// still calls SetBloom and rewrites the label.
					bloomMngr.bloomInt = Mathf.Clamp(bloomMngr.bloomInt, 0, 1);
					bloomMngr.SetBloom();
					bloomSettText.text = "Bloom: " + BloomManager.bloomModeString;
				}
			}
			else if ((Input.GetAxisRaw("Horizontal") > 0 || Input.GetAxisRaw("DPad_X") > 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				if (!moved)
				{
					moved = true;

					bloomMngr.bloomInt++;
					bloomMngr.bloomInt = Mathf.Clamp(bloomMngr.bloomInt, 0, 1);
					bloomMngr.SetBloom();
					bloomSettText.text = "Bloom: " + BloomManager.bloomModeString;
				}
			}
			else if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0)
			{
				if (moved)
				{
					moved = false;
				}
			}
		}
	}
}

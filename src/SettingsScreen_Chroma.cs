/*
 * Toggles chromatic aberration between 0 and 1 from horizontal input, but only while the selection
 * manager has flagged this row. Each change is pushed to the chroma manager and its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen_Chroma : MonoBehaviour
{
	public ChromaAberManager chromaMngr;
	public Text chromaSettText;

	[HideInInspector]
	public bool selected;
	/// <summary>
	/// Debounce: it is set when a push is accepted and cleared once Horizontal and DPad_X both read
	/// zero, giving one step per push.
	/// </summary>
	bool moved;

	void Start()
	{
		// The first label comes from the manager's current value, and only 0 and 1 produce text.
		switch (chromaMngr.chromaInt)
		{
			case 0:
				chromaSettText.text = "Chromatic Aberration: Disabled";
				break;
			case 1:
				chromaSettText.text = "Chromatic Aberration: Enabled";
				break;
		}
	}

	void Update()
	{
		if (selected)
		{
			// A Horizontal stick or D-pad input steps the value only while no vertical input is held.
			if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				if (!moved)
				{
					moved = true;

					chromaMngr.chromaInt--;
					chromaMngr.chromaInt = Mathf.Clamp(chromaMngr.chromaInt, 0, 1);
					chromaMngr.SetChroma();
					chromaSettText.text = "Chromatic Aberration: " + ChromaAberManager.chromaModeString;
				}
			}
			else if ((Input.GetAxisRaw("Horizontal") > 0 || Input.GetAxisRaw("DPad_X") > 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				if (!moved)
				{
					moved = true;

					chromaMngr.chromaInt++;
					// With the clamp, 1 plus 1 stays 1, so a right press at the top changes
					// nothing but still calls SetChroma and refreshes the text.
					chromaMngr.chromaInt = Mathf.Clamp(chromaMngr.chromaInt, 0, 1);
					chromaMngr.SetChroma();
					chromaSettText.text = "Chromatic Aberration: " + ChromaAberManager.chromaModeString;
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

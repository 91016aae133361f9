/*
 * Controls a Highlighter on objectToHighlight. Awake adds or fetches the Highlighter, with
 * see-through off. The highlight methods switch a constant glow on or off, but only while
 * canHighlight holds. Each call first finds and caches the scene's HighlightingRenderer and loads
 * the "PCHighlight" preset. The two Destroy methods ignore canHighlight; they turn the glow off
 * and call Die.
 */
using UnityEngine;
using HighlightingSystem;

public class InteractObjectHighlighter : MonoBehaviour {

	[Space]
	public GameObject objectToHighlight;
	public bool canHighlight = true;
	public Color highlightColor = Color.white;
	[HideInInspector]
	public bool highlightPc;

	[HideInInspector]
	public bool highlightGaze;

	private HighlightingSystem.Highlighter highlighComp;
	private HighlightingSystem.HighlightingRenderer highlightingRnd;

	void Awake()
	{
		// Reuses an existing Highlighter, so a second one is not added to the same object.
		if (objectToHighlight.GetComponent<HighlightingSystem.Highlighter>() == null)
		{
			highlighComp = objectToHighlight.AddComponent<HighlightingSystem.Highlighter>();
			highlighComp.SeeThroughOff();
		}
		else
		{
			highlighComp = objectToHighlight.GetComponent<HighlightingSystem.Highlighter>();
			highlighComp.SeeThroughOff();
		}
	}

	public void Highlight()
	{
		if (canHighlight)
		{
			if (highlightingRnd == null)
			{
				// Looked up on first use and cached. If no renderer exists, the preset step is
				// skipped but the highlight still changes.
				highlightingRnd = GameObject.FindObjectOfType<HighlightingSystem.HighlightingRenderer>();
			}

			if (highlightingRnd != null)
			{
				highlightingRnd.LoadPreset("PCHighlight");
			}

			// The 0.25 is the transition time passed to ConstantOn.
			highlighComp.ConstantOn(highlightColor, 0.25f);
			// Only the PC path sets this flag. Gaze_Highlight leaves it unchanged.
			highlightPc = true;
		}
	}

	public void StopHighlight()
	{
		if (canHighlight)
		{
			if (highlightingRnd == null)
			{
				highlightingRnd = GameObject.FindObjectOfType<HighlightingSystem.HighlightingRenderer>();
			}

			if (highlightingRnd != null)
			{
				highlightingRnd.LoadPreset("PCHighlight");
			}

			highlighComp.ConstantOffImmediate();
			highlightPc = false;
		}
	}

	public void DestroyHighlightObj()
	{
		if (highlightingRnd == null)
		{
			highlightingRnd = GameObject.FindObjectOfType<HighlightingSystem.HighlightingRenderer>();
		}
		
		if (highlightingRnd != null)
		{
			highlightingRnd.LoadPreset("PCHighlight");
		}
		
		highlighComp.ConstantOffImmediate();
		highlightPc = false;

		highlighComp.Die();
		// Unlike DestroyHighlight, this also deactivates the GameObject that holds this component.
		this.gameObject.SetActive(false);
	}

	public void DestroyHighlight()
	{
		if (highlightingRnd == null)
		{
			highlightingRnd = GameObject.FindObjectOfType<HighlightingSystem.HighlightingRenderer>();
		}
		
		if (highlightingRnd != null)
		{
			highlightingRnd.LoadPreset("PCHighlight");
		}
		
		highlighComp.ConstantOffImmediate();
		highlightPc = false;
		
		highlighComp.Die();
	}

	public void Gaze_Highlight()
	{
		if (canHighlight)
		{
			if (highlightingRnd == null)
			{
				highlightingRnd = GameObject.FindObjectOfType<HighlightingSystem.HighlightingRenderer>();
			}
			
			if (highlightingRnd != null)
			{
				highlightingRnd.LoadPreset("PCHighlight");
			}

			highlighComp.ConstantOn(highlightColor, 0.25f);
		}
	}
}

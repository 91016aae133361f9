using UnityEngine;

/// <summary>
/// Full-screen fade drawn in OnGUI. Each frame alpha moves fadeSpeed per second in the current
/// direction and is clamped, so callers can wait for exactly 1 (covered) or 0 (clear). FadeOut turns
/// the direction to covered, FadeIn to clear. A scene opens covered and fades in; a caller may set
/// alpha itself (0 keeps the view clear until FadeOut).
/// </summary>
public class FPH_FadeCamera : MonoBehaviour {

	public Texture2D fadeText;
	public float fadeSpeed = 2.0f;

	public float alpha = 1.0f;

	private int fadeDir = -1;

	void Update()
	{
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
	}

	public void FadeIn()
	{
		fadeDir = -1;
	}

	public void FadeOut()
	{
		fadeDir = 1;
	}

	void OnGUI()
	{
		GUI.depth = -1000;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeText);
	}
}

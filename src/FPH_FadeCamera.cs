using UnityEngine;
using DG.Tweening;

/// <summary>
/// Full-screen fade drawn in OnGUI. FadeOut takes alpha from 0 to 1 (covered), FadeIn from 1 to 0;
/// callers wait for alpha to reach exactly 1 or 0. A scene opens covered and fades in at Start.
/// </summary>
public class FPH_FadeCamera : MonoBehaviour {

	public Texture2D fadeText;
	public float fadeSpeed = 0.5f;

	public float alpha = 1.0f;

	void Start()
	{
		FadeIn();
	}

	public void FadeIn()
	{
		DOTween.Kill(this);
		DOTween.To(x => alpha = x, alpha, 0, fadeSpeed).SetTarget(this);
	}

	public void FadeOut()
	{
		DOTween.Kill(this);
		DOTween.To(x => alpha = x, alpha, 1, fadeSpeed).SetTarget(this);
	}

	void OnGUI()
	{
		GUI.depth = -1000;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeText);
	}
}

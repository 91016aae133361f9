using UnityEngine;
using System.Collections;

/// <summary>
/// Observe shows this object's text in the current language on the observe text
/// (FPH_LanguageManager.static_observeTextMesh) for secToOserve seconds, and plays its dialog clip on
/// the cutscene source. The player's ray empties the observe text on every frame it looks at nothing
/// it handles, so the text is written again each frame until the time is up or another object
/// observes.
/// </summary>
public class FPH_ObserveObject : MonoBehaviour {

	public string observe_English;
	public string observe_Spanish;
	public string observe_Italian;
	public string observe_German;
	public string observe_French;
	public string observe_Russian;

	public float secToOserve = 3f;

	[Header("Dialog")]
	public AudioSource audioSource_Cutscene;
	public AudioClip dialogAudioClip;

	/// <summary>
	/// The object whose text is showing; a later Observe takes the observe text over.
	/// </summary>
	static FPH_ObserveObject showing;

	public void Observe()
	{
		string[] texts = { observe_English, observe_Spanish, observe_Italian, observe_German, observe_French, observe_Russian };
		showing = this;

		if (audioSource_Cutscene != null && dialogAudioClip != null)
		{
			audioSource_Cutscene.PlayOneShot(dialogAudioClip);
		}

		StopCoroutine("ShowText");
		StartCoroutine("ShowText", texts[(int)FPH_LanguageManager.gameLanguage]);
	}

	IEnumerator ShowText(string text)
	{
		float until = Time.time + secToOserve;
		while (showing == this && Time.time < until)
		{
			FPH_LanguageManager.static_observeTextMesh.text = text;
			yield return null;
		}

		if (showing == this)
		{
			showing = null;
			FPH_LanguageManager.static_observeTextMesh.text = string.Empty;
		}
	}
}

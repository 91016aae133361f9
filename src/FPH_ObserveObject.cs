using UnityEngine;
using System.Collections;

/// <summary>
/// Observe shows this object's text in the current language on the observe text
/// (FPH_LanguageManager.static_observeTextMesh), plays its dialog clip on the cutscene source, and
/// clears the text after secToOserve seconds unless another text replaced it.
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

	public void Observe()
	{
		string[] texts = { observe_English, observe_Spanish, observe_Italian, observe_German, observe_French, observe_Russian };
		string text = texts[(int)FPH_LanguageManager.gameLanguage];

		FPH_LanguageManager.static_observeTextMesh.text = text;

		if (audioSource_Cutscene != null && dialogAudioClip != null)
		{
			audioSource_Cutscene.PlayOneShot(dialogAudioClip);
		}

		StopCoroutine("ClearText");
		StartCoroutine("ClearText", text);
	}

	IEnumerator ClearText(string text)
	{
		yield return new WaitForSeconds(secToOserve);

		if (FPH_LanguageManager.static_observeTextMesh.text == text)
		{
			FPH_LanguageManager.static_observeTextMesh.text = string.Empty;
		}
	}
}

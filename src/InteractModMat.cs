using UnityEngine;

public class InteractModMat : MonoBehaviour
{
	public Texture newText;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Renderer.material gives this renderer its own material instance, which gets red emission at
	/// 30% intensity.
	/// </summary>
	public void Interact()
	{
		Renderer component = GetComponent<Renderer>();
		component.material.EnableKeyword("_EMISSION");
		component.material.SetColor("_EmissionColor", Color.red * 0.3f);
		if (newText != null)
		{
			component.material.SetTexture("_MainTex", newText);
		}
	}
}

/*
 * Interact turns on the renderer material's emission in red at 0.3 intensity and, when newText is
 * set, swaps in that main texture.
 */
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

	public void Interact()
	{
		Renderer rend = GetComponent<Renderer>();
		rend.material.EnableKeyword("_EMISSION");
		rend.material.SetColor("_EmissionColor", Color.red * 0.3f);
		if (newText != null)
		{
			rend.material.SetTexture("_MainTex", newText);
		}
	}
}

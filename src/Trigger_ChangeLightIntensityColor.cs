/*
 * When an object tagged Player enters, tweens _light to finalIntensity and newColor over changeIn
 * seconds. If changeSkybox is set, it also swaps the scene skybox at once.
 */
using UnityEngine;

using DG.Tweening;

public class Trigger_ChangeLightIntensityColor : MonoBehaviour {
	public Light _light;
	public float finalIntensity;
	public Color newColor;
	public float changeIn;
	
	public bool changeSkybox;
	public Material newSkybox;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The collider stays enabled, so every entry by the player starts the tweens again.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			_light.DOIntensity(finalIntensity, changeIn);
			_light.DOColor(newColor, changeIn);
			if (changeSkybox) {
				RenderSettings.skybox = newSkybox;
			}
		}
	}
}

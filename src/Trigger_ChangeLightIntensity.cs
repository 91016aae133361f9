using UnityEngine;

using DG.Tweening;

public class Trigger_ChangeLightIntensity : MonoBehaviour {
	public Light _light;
	public float finalIntensity;
	public float changeIn;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The collider stays enabled, so each entry restarts the tween toward finalIntensity over
	/// changeIn seconds.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			_light.DOIntensity(finalIntensity, changeIn);
		}
	}
}

/*
 * Optionally sets the light to baseIntensity at start. On the player's first entry it disables its
 * collider and tweens the intensity to fadeTo over fadeIn seconds, by default to 1.46 in 0.5 s.
 */
using UnityEngine;
using DG.Tweening;

public class W02_FadeDirLight : MonoBehaviour {
	public Light _light;
	[Space]
	public bool setBaseIntensity;
	[Space]
	public float fadeTo			= 1.46f;
	public float fadeIn			= 0.5f;
	public float baseIntensity 	= 0.1f;
	// Use this for initialization
	void Start () {
		if ( setBaseIntensity ) {
			_light.intensity = baseIntensity;
		}
	}
	
	void OnTriggerEnter( Collider col ) {
		if ( col.gameObject.tag == "Player" ) {
			this.GetComponent<Collider>().enabled = false;
			_light.DOIntensity( fadeTo, fadeIn );
		}
	}
}

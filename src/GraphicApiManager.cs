/*
 * Attaches as a component, but its Start and Update run no code.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class GraphicApiManager : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
} //Main component closure

using UnityEngine;

/// <summary>
/// Enables coll03 once both pillar switches are done; it fires a single time.
/// </summary>
public class W02_DogPuzzlIntMngr : MonoBehaviour {
	public W02_DogPuzzlInt01 switch01;
	public W02_DogPuzzlInt02 switch02;
	[Space]
	public GameObject coll03;

	bool done;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ( switch01.done && switch02.done ) {
			if ( !done ) {
				done = true;
				coll03.SetActive(true);
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// On first player entry enables the next dog sequence collider and turns itself off.
/// </summary>
public class W02_CanePuzzTrigger : MonoBehaviour {
	[Header( "Dog Seq Coll 01" )]
	public GameObject dogColl01;

	bool done;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter( Collider col ) {
		if ( col.gameObject.tag == "Player" ) {
			if ( !done ) {
				done = true;
				dogColl01.SetActive( true );
				this.gameObject.SetActive( false );
			}
		}
	}
}

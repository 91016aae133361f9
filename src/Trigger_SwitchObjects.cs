using UnityEngine;

public class Trigger_SwitchObjects : MonoBehaviour {
	public GameObject[] objects;
	public bool[] objectsState;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// objectsState runs parallel to objects and must be at least as long. objects[i] is set to
	/// objectsState[i].
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			for(int i=0; i<objects.Length; i++) {
				objects[i].SetActive(objectsState[i]);
			}
			
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}
}

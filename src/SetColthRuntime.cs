using UnityEngine;

public class SetColthRuntime : MonoBehaviour
{
	public Cloth clothObj;
	public GameObject collidersObj;

	// Start is called before the first frame update
	void Start()
	{
		Debug.Log(collidersObj.GetComponents<CapsuleCollider>().Length);
		// Only capsule colliders on collidersObj itself are assigned, not those on its children.
		clothObj.capsuleColliders = collidersObj.GetComponents<CapsuleCollider>();
	}

	// Update is called once per frame
	void Update()
	{

	}
}

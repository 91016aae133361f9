using UnityEngine;

public class MoveContrainCollider : MonoBehaviour
{
    public FPH_PlayerRay playerRay;

	void Start ()
    {
	
	}
	
	
	/// <summary>
	/// Keeps this collider enabled only while playerRay.go holds an object, and rechecks both cases
	/// every frame.
	/// </summary>
	void Update ()
    {
        //Se o obj estiver on, mas a caixa nao
        if (gameObject.GetComponent<Collider>().enabled && playerRay.go == null)
        {
            gameObject.GetComponent<Collider>().enabled = false;
        }

        //Se o obj estiver off, mas a caixa on
        if (!gameObject.GetComponent<Collider>().enabled && playerRay.go != null)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
	}
}

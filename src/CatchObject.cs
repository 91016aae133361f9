/*
 * A grab-and-hold mechanic driven by FixedUpdate as a four-state cycle: Free, Catch, Occupied,
 * Release, then back to Free. While Fire1 is held in Free, a forward ray up to catchRange picks
 * the first Rigidbody it hits and creates a kinematic "MoveFollower" object at the same distance
 * ahead. In Catch and Occupied, the follower is moved with this transform, and the caught body's
 * velocity is set toward the follower each step. Release destroys the follower and makes the body
 * kinematic again.
 */
using UnityEngine;

public class CatchObject : MonoBehaviour
{
	enum GravityGunState { Free, Catch, Occupied, Release }
	/// <summary>
	/// Starts as Free, the enum's first value, so nothing is held until a ray hit.
	/// </summary>
	GravityGunState gravityGunState;
	[HideInInspector]
	public float holdDistanceMult;

	public float catchRange = 30f;
	public LayerMask layerMask = Physics.AllLayers;
	[HideInInspector]
	public float holdDistance = 4f;

	Rigidbody rigid;
	GameObject go;

	void Start()
	{

	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.I))
			holdDistanceMult += 1f;
		if (Input.GetKeyUp(KeyCode.K))
			holdDistanceMult -= 1f;
	}

	void FixedUpdate()
	{
		if (gravityGunState == GravityGunState.Free)
		{
			if (Input.GetButton("Fire1"))
			{
				RaycastHit hit;
				// 何か オブジェクト (hit) に接触していて rigidbody の付いたオブジェクトだったら
				if (Physics.Raycast(transform.position, transform.forward, out hit, catchRange, layerMask) && hit.rigidbody)
				{
					// そのオブジェクトの Rigidbody を取得して
					rigid = hit.rigidbody;
					// The distance to the body's transform at the moment of the grab; the hold
					// keeps this gap. A body hit 6 units ahead stays 6 units ahead.
					holdDistance = Vector3.Distance(gameObject.GetComponent<Transform>().position, hit.rigidbody.gameObject.GetComponent<Transform>().position);

					// オブジェクトのついてくる子供を作る
					go = new GameObject();
					go.name = "MoveFollower";
					// 捕まえるオブジェクトの位置の決定
					go.GetComponent<Transform>().position = this.transform.position + this.transform.forward * holdDistance;

					// オブジェクトついてくる子供に Rigidbody を付ける
					go.AddComponent<Rigidbody>().isKinematic = true;

					// isKinematic を解除でオブジェクトをもてる状態にする
					rigid.isKinematic = false;

					// 状態を押している状態にする
					gravityGunState = GravityGunState.Catch;
				}
			}
		}
		else if (gravityGunState == GravityGunState.Catch)
		{
			// MoveFollower のポジションを決めていく
			go.GetComponent<Rigidbody>().MovePosition(this.transform.position + this.transform.forward * holdDistance);
			// The gap from the body to the aim point, which is the follower's position plus
			// holdDistanceMult along forward.
			Vector3 relativePos = go.GetComponent<Transform>().position + this.transform.forward * holdDistanceMult -
				rigid.gameObject.GetComponent<Transform>().position;
			// Velocity is ten times the gap each step, so a body 0.5 units off moves at 5 units/s
			// and slows as it closes in.
			rigid.velocity = relativePos * 10f;

			// Letting go of Fire1 moves on to Occupied, which steers the same way and goes to
			// Release on the next step the button is up.
			if (!Input.GetButton("Fire1"))
			{
				gravityGunState = GravityGunState.Occupied;
			}
		}
		else if (gravityGunState == GravityGunState.Occupied)
		{
			// MoveFollower のポジションを決めていく
			go.GetComponent<Rigidbody>().MovePosition(this.transform.position + this.transform.forward * holdDistance);
			Vector3 relativePos = go.GetComponent<Transform>().position + this.transform.forward * holdDistanceMult -
				rigid.gameObject.GetComponent<Transform>().position;
			rigid.velocity = relativePos * 10f;

			if (!Input.GetButton("Fire1"))
			{
				gravityGunState = GravityGunState.Release;
			}
		}
		else if (gravityGunState == GravityGunState.Release)
		{
			// Destroying the follower and clearing the reference means the next grab makes a fresh
			// one.
			gravityGunState = GravityGunState.Free;
			Destroy(go);
			go = null;
			rigid.isKinematic = true;
		}
	}
}

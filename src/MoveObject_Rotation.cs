/*
 * Data-only component holding four direction permissions and a two-axis rotation speed, which
 * defaults to 60 on each axis.
 */
using UnityEngine;

public class MoveObject_Rotation : MonoBehaviour {

	[Header("Rotation Stuff")]
	public bool canUp = true;
	public bool canDown = true;
	public bool canLeft = true;
	public bool canRight = true;
	
	[Space]
	public Vector2 rotSpeed = new Vector2(60, 60);
}

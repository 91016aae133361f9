using UnityEngine;
using System.Collections.Generic;

public class ResolutionsManger : MonoBehaviour {

	/// <summary>
	/// The list is static and filled in Start, so each instance added will append the resolutions
	/// again.
	/// </summary>
	public static List<Resolution> resList = new List<Resolution>();

	public static int setResWidth;
	public static int setResHeight;

	void Start () {
		foreach (Resolution listEntry in Screen.resolutions) {
			resList.Add(listEntry);
		}
	}
} //Main component closure

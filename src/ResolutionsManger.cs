using UnityEngine;
using System.Collections.Generic;

public class ResolutionsManger : MonoBehaviour {

	/// <summary>
	/// The list is static and filled anew in Start, so each load of a menu lists every mode once.
	/// </summary>
	public static List<Resolution> resList = new List<Resolution>();

	public static int setResWidth;
	public static int setResHeight;

	void Start () {
		resList.Clear();
		foreach (Resolution listEntry in Screen.resolutions) {
			resList.Add(listEntry);
		}
	}
} //Main component closure

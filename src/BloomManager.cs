/*
 * Keeps a static Enabled/Disabled bloom label in step with bloomInt. Start sets bloomInt to 1
 * before choosing the label. SetBloom only relabels from the current value and saves nothing.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Random = UnityEngine.Random;

public class BloomManager : MonoBehaviour {

	[HideInInspector] public int bloomInt = 1;
	public static string bloomModeString = string.Empty;
	
	void Start () {
		bloomInt = 1;
		switch(bloomInt) {
		case 0:
			bloomModeString = "Disabled";
			break;
		case 1:
			bloomModeString = "Enabled";
			break;
		}
	}

	/// <summary>
	/// Values other than 0 and 1 keep the previous label.
	/// </summary>
	public void SetBloom () {
		switch(bloomInt) {
		case 0:
			bloomModeString = "Disabled";
			break;
		case 1:
			bloomModeString = "Enabled";
			break;
		}
	}
} //Main component closure

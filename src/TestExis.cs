/*
 * An empty component whose callbacks do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestExis : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}

/*
 * Quits the application while the Escape key is held.
 */
using System;
using UnityEngine;

[Serializable]
public class endgame : MonoBehaviour
{

	public endgame()
	{
	}

	public void Update()
	{
		if (Input.GetKey("escape"))
		{
			Application.Quit();
		}
	}
}

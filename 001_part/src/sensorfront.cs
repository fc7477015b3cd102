using System;
using UnityEngine;

/// <summary>
/// A trigger sensor at the aircraft's nose, like groundtrigger: pg is 1 while something touches it; guidebug
/// shows it.
/// </summary>
[Serializable]
public class sensorfront : MonoBehaviour
{
	public static int pg;

	public void OnTriggerEnter(Collider other)
	{
		pg = 1;
	}

	public void OnTriggerExit(Collider other)
	{
		pg = 0;
	}
}

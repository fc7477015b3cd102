using System;
using UnityEngine;

/// <summary>
/// A trigger sensor at the aircraft's tail, like groundtrigger: pi is 1 while something touches it; guidebug
/// shows it.
/// </summary>
[Serializable]
public class sensorrear : MonoBehaviour
{
	public static int pi;

	public void OnTriggerEnter(Collider other)
	{
		pi = 1;
	}

	public void OnTriggerExit(Collider other)
	{
		pi = 0;
	}
}

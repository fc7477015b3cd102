using System;
using UnityEngine;

/// <summary>
/// A trigger sensor above the aircraft's nose, like groundtrigger: ph is 1 while something touches it; guidebug
/// shows it.
/// </summary>
[Serializable]
public class sensorfrontup : MonoBehaviour
{
	public static int ph;

	public void OnTriggerEnter(Collider other)
	{
		ph = 1;
	}

	public void OnTriggerExit(Collider other)
	{
		ph = 0;
	}
}

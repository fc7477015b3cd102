/*
 * Counts the static heat value down by frame time while it is positive.
 */
using System;
using UnityEngine;

[Serializable]
public class SeagullSoundHeat : MonoBehaviour
{
	public static float heat;

	public new virtual void Update()
	{
		if (!(heat <= 0f))
		{
			heat -= Time.deltaTime;
		}
	}

	public new virtual void Main()
	{
	}
}

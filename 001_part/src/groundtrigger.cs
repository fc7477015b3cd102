/*
 * Sets the shared triggered flag to 1 on any trigger entry and to 0 on any exit.
 */
using System;
using UnityEngine;

[Serializable]
public class groundtrigger : MonoBehaviour
{
	public static int triggered;

	public void OnTriggerEnter(Collider other)
	{
		triggered = 1;
	}

	public void OnTriggerExit(Collider other)
	{
		triggered = 0;
	}
}

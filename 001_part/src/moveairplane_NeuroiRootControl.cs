using System;
using UnityEngine;

/// <summary>
/// The nest's root: it stands neuroiRootOfset higher than where it started; GameFlowController raises it when
/// the boss comes.
/// </summary>
[Serializable]
public class moveairplane_NeuroiRootControl : MonoBehaviour
{
	public static int neuroiRootOfset;
	private Vector3 startPosition;

	public virtual void Start()
	{
		startPosition = transform.position;
	}

	public virtual void Update()
	{
		transform.position = startPosition + Vector3.up * neuroiRootOfset;
	}
}

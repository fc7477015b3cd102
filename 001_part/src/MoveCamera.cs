using System;
using UnityEngine;

/// <summary>
/// The finish camera: while MoveCamera_flg is 1 (GameFlowController.ChangeCamera sets it after a clear), it
/// circles its parent and looks at it.
/// </summary>
[Serializable]
public class MoveCamera : MonoBehaviour
{
	public static int MoveCamera_flg;
	public float circleSpeed = 20;

	public virtual void Start()
	{
		MoveCamera_flg = 0;
	}

	public virtual void LateUpdate()
	{
		if (MoveCamera_flg != 1) return;
		transform.localPosition = Quaternion.Euler(0, circleSpeed * Time.deltaTime, 0) * transform.localPosition;
		transform.LookAt(transform.parent);
	}
}

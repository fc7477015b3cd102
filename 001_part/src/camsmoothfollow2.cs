/*
 * Makes this object trail a target each frame, easing toward a point height units above and
 * distance units behind it in the target's local space.
 */
using System;
using UnityEngine;

[Serializable]
public class camsmoothfollow2 : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float damping;
	public bool smoothRotation;
	public float rotationDamping;

	public camsmoothfollow2()
	{
		distance = 3f;
		height = 3f;
		damping = 5f;
		smoothRotation = true;
		rotationDamping = 10f;
	}

	public void Update()
	{
		Vector3 wantedPosition = target.TransformPoint(0f, height, -distance);
		// Each frame closes a share of the gap that depends on frame time: at 60 fps and damping 5
		// that is about 8%.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
		if (smoothRotation)
		{
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else
		{
			transform.LookAt(target, target.up);
		}
	}
}

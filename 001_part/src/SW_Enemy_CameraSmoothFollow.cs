using System;
 using Boo.Lang;
 using UnityEngine;
 using UnityScript.Lang;

// A Simple Smooth Follow from a Distance CameraRig
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SW_Enemy_CameraSmoothFollow : MonoBehaviour
{
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	/// <summary>
	/// Damping values scale by frame time, so larger values close the gap to the target faster.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera does not trail by a
	/// frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		// Early out if we don't have a target
		if (!target) return;
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// Calculate the current height
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// This lift of 100 is overwritten below, where y is set to the damped height, so only the
		// x and z from these steps remain.
		float raisedHeight = transform.position.y + 100;
		Vector3 raisedPosition = transform.position;
		raisedPosition.y = raisedHeight;
		transform.position = raisedPosition;
		// Steps back along the damped heading only, never the target's pitch or roll.
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 dampedPosition = transform.position;
		dampedPosition.y = currentHeight;
		transform.position = dampedPosition;
		// Always look at the target
		transform.LookAt(target);
	}

}

/*
 * Arrow keys cycle a static selection index over SelectTarget, and the camera eases toward the
 * chosen target while the matching summary texture is moved into view. The index is published as a
 * one-based player number and to Char_bustup.charNumber, which drives the portrait in that script.
 */
#pragma warning disable 109

using System;
using System.Collections;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CharSelectSmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public Transform[] SelectTarget;

	public static int CurrentSelect;

	public static object CurrentPlayer;

	public GUITexture[] summarys;

	private object previousPlayer;

	public CharSelectSmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	static CharSelectSmoothFollow()
	{
	}

	public virtual void Start()
	{
		previousPlayer = 11;
	}

	public virtual void Update()
	{
		if (!target) return;
		// Runs synchronously up to its first yield each frame, so key checks happen every Update.
		StartCoroutine(Getkeycheck());
		CurrentPlayer = CurrentSelect + 1;
		CopyValue.CurrentPlayer = CurrentSelect + 1;
		if ((bool)SelectTarget[0])
		{
			target = SelectTarget[CurrentSelect].transform;
		}
		float y = target.eulerAngles.y * -1;
		float num = target.position.y + height;
		float y2 = transform.eulerAngles.y;
		float y3 = transform.position.y;
		y2 = Mathf.LerpAngle(y2, y, rotationDamping * Time.deltaTime);
		y3 = Mathf.Lerp(y3, num, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0, y2, 0);
		Vector3 position = target.position;
		// Desired position sits 10 back on z and 5 across on x from the target, at the damped
		// height.
		position.z -= 10;
		position.x += 5;
		position.y = y3;
		transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * heightDamping);
		// Aims two units above the target's pivot.
		Vector3 worldPosition = new Vector3(target.transform.position.x, target.transform.position.y + 2, target.transform.position.z);
		transform.LookAt(worldPosition);
	}

	public virtual IEnumerator Getkeycheck()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			CurrentSelect++;
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			CurrentSelect--;
		}
		// Wraps both ways: with three targets, Left from index 2 gives 3, reset to 0; Right from 0
		// gives -1, reset to 2.
		if (CurrentSelect > SelectTarget.Length - 1)
		{
			CurrentSelect = 0;
		}
		if (CurrentSelect < 0)
		{
			CurrentSelect = SelectTarget.Length - 1;
		}
		if (!object.Equals(previousPlayer, CurrentSelect))
		{
			// Pushes the old summary far off screen at x 3000, then places the new one at x 164
			// with width 400.
			int num = 3000;
			Rect pixelInset = summarys[(int)previousPlayer].pixelInset;
			pixelInset.x = num;
			summarys[(int)previousPlayer].pixelInset = pixelInset;
			int num2 = 164;
			Rect pixelInset2 = summarys[CurrentSelect].pixelInset;
			pixelInset2.x = num2;
			summarys[CurrentSelect].pixelInset = pixelInset2;
			int num3 = 400;
			Rect pixelInset3 = summarys[CurrentSelect].pixelInset;
			pixelInset3.width = num3;
			summarys[CurrentSelect].pixelInset = pixelInset3;
			previousPlayer = CurrentSelect;
			Char_bustup.charNumber = CurrentSelect;
		}
		yield return new WaitForSeconds(200);
	}

	public virtual void Main()
	{
	}
}

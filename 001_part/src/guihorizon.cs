/*
 * Draws an artificial horizon: a tall pitch strip is scrolled by the local X rotation and turned
 * by the Z rotation, clipped to an 84 by 92 window over a frame.
 */
using System;
using UnityEngine;

[Serializable]
public class guihorizon : MonoBehaviour
{
	public GUISkin mainskin;
	public Texture2D bgImage;
	public Texture2D fgImage;
	public int pitch;
	public float tilt;

	public guihorizon()
	{
	}

	public void OnGUI()
	{
		GUI.skin = mainskin;
		// Angles of 180 or more are shifted by 360 so that nose-down is shown as negative:
		// rotationx 350 gives -200, and rotationx 10 gives -220.
		if (180 > moveairplane.rotationx)
		{
			this.pitch = -210 - moveairplane.rotationx;
		}
		else
		{
			this.pitch = -210 - moveairplane.rotationx + 360;
		}
		this.tilt = moveairplane.rotationz;
		GUI.BeginGroup(new Rect(Screen.width / 2 - 240 - 64, Screen.height - 144 + 10, 128f, 128f));
		GUI.BeginGroup(new Rect(19f + 3f, 10f + 9f, 84f, 92f));
		Matrix4x4 tMatrix = GUI.matrix;
		Vector2 pivot = new Vector2(42f, 45f);
		GUIUtility.RotateAroundPivot(this.tilt, pivot);
		Rect scrollerlocation = new Rect(0f, this.pitch, 84f, 512f);
		GUI.DrawTexture(scrollerlocation, this.fgImage, ScaleMode.ScaleToFit);
		// Restores the saved matrix so the rotation does not reach the frame drawn next.
		GUI.matrix = tMatrix;
		GUI.EndGroup();
		GUI.Label(new Rect(0f, 0f, 128f, 128f), this.bgImage);
		GUI.EndGroup();
	}
}

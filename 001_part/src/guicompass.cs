/*
 * Draws a compass strip that slides sideways inside an 80 by 48 clipping group, with its offset
 * taken from moveairplane.airplaneangley.
 */
using System;
using UnityEngine;

[Serializable]
public class guicompass : MonoBehaviour
{
	public GUISkin mainskin;
	public Texture2D bgImage;
	public Texture2D fgImage;
	public int compass = -95;

	public guicompass()
	{
	}

	public void OnGUI()
	{
		GUI.skin = mainskin;
		// Moves half a pixel per degree: a heading of 0 gives (360 - 0) * -0.5 - 5 = -185.
		this.compass = (int)((360 - moveairplane.airplaneangley) * -0.5f - 5);
		GUI.BeginGroup(new Rect(Screen.width / 2 + 110 + 66, Screen.height - 144 + 10, 256f, 256f));
		GUI.BeginGroup(new Rect(24f, 40f, 80f, 48f));
		GUI.Label(new Rect(this.compass, 0f, 512f, 512f), this.fgImage);
		GUI.EndGroup();
		GUI.Label(new Rect(0f, 0f, 128f, 128f), this.bgImage);
		GUI.EndGroup();
	}
}

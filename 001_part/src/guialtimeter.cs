/*
 * Draws the rounded moveairplane.speed as a label padded with zeros to four digits.
 */
using System;
using UnityEngine;

[Serializable]
public class guialtimeter : MonoBehaviour
{
	public GUISkin mainskin;
	public Texture2D needleTexture;
	public Texture2D smallneedletexture;
	public Texture altimeter;

	public guialtimeter()
	{
	}

	public void OnGUI()
	{
		GUI.skin = mainskin;
		float speed = Mathf.Round(moveairplane.speed);
		// The padding depends on size: 7 shows 0007, 42 shows 0042, 512 shows 0512, and 1500 shows
		// as is.
		if (9f >= speed)
		{
			GUI.Label(new Rect(Screen.width / 2 + 16 + 50, Screen.height - 144 + 78, 128f, 32f), "000" + speed);
		}
		else if (speed > 9f && 99f >= speed)
		{
			GUI.Label(new Rect(Screen.width / 2 + 16 + 50, Screen.height - 144 + 78, 128f, 32f), "00" + speed);
		}
		else if (speed > 99f && 999f >= speed)
		{
			GUI.Label(new Rect(Screen.width / 2 + 16 + 50, Screen.height - 144 + 78, 128f, 32f), "0" + speed);
		}
		else if (speed > 999f)
		{
			GUI.Label(new Rect(Screen.width / 2 + 16 + 50, Screen.height - 144 + 78, 128f, 32f), speed + string.Empty);
		}
	}
}

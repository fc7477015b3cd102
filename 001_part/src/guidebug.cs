/*
 * Offers a button that toggles a panel of flight readouts, which are read from static fields of
 * other classes. In displaydebug, 1 means the panel is hidden and 0 means it is shown, and it
 * starts at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class guidebug : MonoBehaviour
{
	public GUISkin mainskin;
	public static int displaydebug = 1;

	public void OnGUI()
	{
		// Only the button for the current value is drawn. After a click flips the value, the next
		// check sees the new value and draws the other button in the same place during the same
		// pass.
		if (displaydebug == 0 && GUI.Button(new Rect(Screen.width - 100, 10f, 100f, 20f), "hide debug"))
		{
			print("debugstuff hidden");
			guidebug.displaydebug = 1;
		}
		if (displaydebug == 1 && GUI.Button(new Rect(Screen.width - 100, 10f, 100f, 20f), "show debug"))
		{
			print("debugstuff visible");
			guidebug.displaydebug = 0;
		}
		// Reads the value after any click, so the panel appears or disappears in the same OnGUI
		// pass as the click.
		if (guidebug.displaydebug == 0)
		{
			GUI.skin = mainskin;
			GUI.contentColor = new Color(1f , 1f , 1f);
			GUI.Label(new Rect(Screen.width / 2 + 16, Screen.height - 144 - 20, 256f, 256f), "groundtrigger   " + groundtrigger.triggered);
			GUI.Label(new Rect(Screen.width / 2 + 110 + 66, Screen.height - 144 - 20, 256f, 256f), "Global Y    " + Mathf.Round(moveairplane.rotationy));
			GUI.Label(new Rect(Screen.width / 2 - 288, Screen.height - 144 - 10 - 20, 96f, 20f), "Local X   " + Mathf.Round(moveairplane.rotationx));
			GUI.Label(new Rect(Screen.width / 2 - 288, Screen.height - 144 - 20, 96f, 20f), "Local Z    " + Mathf.Round(moveairplane.rotationz));
			GUI.Label(new Rect(Screen.width / 2 - 144, Screen.height - 144 - 20, 256f, 256f), "Speed   " + Mathf.Round(moveairplane.speed));
			GUI.Label(new Rect(Screen.width / 2, (float)(Screen.height - 144 - 40), 256f, 256f), "sensor rear   " + sensorrear.pi);
			GUI.Label(new Rect(Screen.width / 2, (float)(Screen.height - 144 - 50), 256f, 256f), "sensor front   " + sensorfront.pg);
			GUI.Label(new Rect(Screen.width / 2, (float)(Screen.height - 144 - 60), 256f, 256f), "sensor front up " + sensorfrontup.ph);
			GUI.Label(new Rect(Screen.width / 2, (float)(Screen.height - 144 - 80), 256f, 256f), "game over " + moveairplane.gameover);
		}
	}
}

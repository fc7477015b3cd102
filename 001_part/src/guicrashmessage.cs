/*
 * Shows a crash and restart hint in two languages at the top centre while moveairplane.gameover
 * equals 2.
 */
using System;
using UnityEngine;

[Serializable]
public class guicrashmessage : MonoBehaviour
{
	public guicrashmessage()
	{
	}

	public void OnGUI()
	{
		if (moveairplane.gameover == 2)
		{
			GUI.Label(new Rect(Screen.width / 2 - 128, 32f, 256f, 320f), "Crash. Bitte Enter oder Return drücken um das Flugzeug neu zu starten. Oder F2 um das Level neu zu starten\nCrash. Please press Enter or Return to restart airplane. Or F2 to restart the level");
		}
	}
}

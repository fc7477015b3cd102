/*
 * Draws a score texture and moveairplane.Total_Score at the top right of the screen on each GUI
 * pass. The score is left-padded with zeros to six digits by picking a prefix from the size of the
 * score. For example, 42 gets "0000" and shows as "000042".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ScoreCounter : MonoBehaviour
{
	public GUISkin mainskin;

	public Texture score_text;

	public new virtual void OnGUI()
	{
		GUI.skin = mainskin;
		// The rounded value is used for each band's upper bound.
		float num = Mathf.Round(moveairplane.Total_Score);
		GUI.DrawTexture(new Rect(Screen.width - 200, 172f, 128f, 10f), score_text, ScaleMode.ScaleToFit);
		if (moveairplane.Total_Score <= 9)
		{
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition("00000", moveairplane.Total_Score));
		}
		else if (moveairplane.Total_Score > 9 && !(num > 99f))
		{
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition("0000", moveairplane.Total_Score));
		}
		else if (moveairplane.Total_Score > 99 && !(num > 999f))
		{
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition("000", moveairplane.Total_Score));
		}
		else if (moveairplane.Total_Score > 999 && !(num > 9999f))
		{
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition("00", moveairplane.Total_Score));
		}
		else if (moveairplane.Total_Score > 9999 && !(num > 99999f))
		{
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition("0", moveairplane.Total_Score));
		}
		else if (moveairplane.Total_Score > 99999)
		{
			// Scores above 99999 are shown with no padding.
			GUI.Label(new Rect(Screen.width - 180, 190f, 192f, 32f), RuntimeServices.op_Addition(moveairplane.Total_Score, string.Empty));
		}
	}

	public new virtual void Main()
	{
	}
}

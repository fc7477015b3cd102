/*
 * Tracks magic points for twelve character slots in static arrays and draws the bar for the slot
 * picked by SelectCharacter.StartPlayer. Each frame Update checks MagicFlg for that slot. While it
 * is false, AddMagicPoint raises every slot by one every 0.3 seconds, up to 100. While it is true,
 * SubMagicPoint lowers the selected slot by one, at most once per frame with a 0.03 second wait,
 * and clears the flag at zero so refilling resumes. The busy flags keep a second coroutine of the
 * same kind from starting while one is still waiting.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class StatusMagicPoint : MonoBehaviour
{
	
	public Texture2D MagicPointBar;
	public Texture2D EmptybarTexture;
	public static int[] MagicPoints = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
	public static bool[] MagicFlg = new bool[12];
	public Texture2D MagicPointScalerBar;
	private float MaxRect = 120;
	private float MagicPointMax = 100;
	private bool busyFlg = false;
	private bool busyFlg2 = false;

	public void Awake()
	{
	}
	
	public void Update()
	{
		if (!MagicFlg[(int)SelectCharacter.StartPlayer])
		{
			if (!busyFlg) StartCoroutine(AddMagicPoint());
		}
		else
		{
			if (!busyFlg2) StartCoroutine(SubMagicPoint());
		}
		
	}

	public void OnGUI()
	{
		if (!MagicPointBar) {
			Debug.LogError("Assign a Texture in the inspector.");
			return;
		}

		float rectWidth = MagicPoints[(int)SelectCharacter.StartPlayer];
		// Turns points into pixels: 50 points gives 120 / 100 * 50 = 60 pixels of bar.
		int tmp = (int)(MaxRect / MagicPointMax*rectWidth);
		
		Debug.Log("Rect=" + tmp);

		GUI.DrawTexture(new Rect(1150, 764, tmp, 12), MagicPointBar, ScaleMode.StretchToFill, true);
		GUI.DrawTexture(new Rect(1150, 778,  MaxRect, 8), MagicPointScalerBar, ScaleMode.StretchToFill, true);

		GUI.Label(new Rect(1100, 760, 100, 20), "MP/" + MagicPoints[(int)SelectCharacter.StartPlayer]);
	}
	
	public IEnumerator AddMagicPoint()
	{
		busyFlg = true;
		
		for (int i = 0; i < 12; i++)
		{
			if (100 > MagicPoints[i])
			{
				MagicPoints[i]++;
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		busyFlg = false;
	}

	public IEnumerator SubMagicPoint()
	{
		busyFlg2 = true;
		
		if (0 < MagicPoints[(int)SelectCharacter.StartPlayer])
		{
			MagicPoints[(int)SelectCharacter.StartPlayer]--;
			yield return new WaitForSeconds(0.03f);
		}
		
		if (MagicPoints[(int)SelectCharacter.StartPlayer] <= 0)
		{
			MagicFlg[(int)SelectCharacter.StartPlayer] = false;
		}
		busyFlg2 = false;

	}

}

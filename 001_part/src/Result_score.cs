/*
 * Draws an end-of-stage results panel through OnGUI whenever the static visible_flg is nonzero, a
 * flag that Start clears. The panel reads moveairplane.Total_Score, TimeLeft.bossTimer and the
 * static shot and hit counts, then builds a total from the score, the hit ratio, a rank bonus and
 * a time bonus. The shown score and the shown total are each latched on the first visible frame.
 */
using System;
 using Boo.Lang;
 using Boo.Lang.Runtime;
 using UnityEngine;
 using UnityScript.Lang;

[Serializable]
public class Result_score : MonoBehaviour
{
	public GUISkin mainskin;
	public Texture resultTex;
	public Color TextColor;
	public static int visible_flg;
	public static int Copytime;
	public static int Totalhits;
	public static int Total_Score;
	/// <summary>
	/// Starts just above zero so the hit ratio can divide before any shot; with 0 hits it gives 0%.
	/// </summary>
	public static float TotalShotNum = 0.0001f;
	public static object Total_ScoreTMP;
	public static object ScoreTMP;
	object Rankscore;
	/// <summary>
	/// Set to 1 on the first visible frame and never cleared in this class, so the shown total
	/// keeps the value from that frame.
	/// </summary>
	int StageEnd;
	int StageEndA;
	public virtual void Start()
	{
		visible_flg = 0;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainskin;
		GUI.contentColor = TextColor;
		if (visible_flg != 0) {
			GUI.DrawTexture(new Rect(Screen.width / 2 - 160, 220, 320, 32), resultTex);
			GUI.Label(new Rect(Screen.width / 2 - 260, 300, 128, 32), "SCORE");
			GUI.Label(new Rect(Screen.width / 2 - 260, 360, 128, 32), "HIT RATIO");
			GUI.Label(new Rect(Screen.width / 2 - 260, 420, 128, 32), "RANK");
			GUI.Label(new Rect(Screen.width / 2 - 260, 480, 128, 32), "TIME BONUS");
			GUI.Label(new Rect(Screen.width / 2 - 262, 540, 128, 32), "TOTAL SCORE");
			// Latches the score once, so the displayed value stays what it was on the first
			// visible frame even if the live total changes later.
			if (StageEndA == 0) {
				ScoreTMP = moveairplane.Total_Score;
				StageEndA = 1;
			}
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(Screen.width / 2 + 96, 300, 160, 32), RuntimeServices.InvokeBinaryOperator("op_Addition", "00", ScoreTMP)}, typeof(MonoBehaviour));
			// Example: 45 hits from 60 shots gives 45 / 60.0001 * 100 = 74.9998, which the cast
			// truncates to 74.
			int hitRatio = (int)Mathf.Clamp(Totalhits / TotalShotNum * 100, 0, 100);
			GUI.Label(new Rect(Screen.width / 2 + 112, 360, 160, 32), RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", hitRatio), "%"));
			// From the top rank down: General above 20000, then Colonel from 8000, Major from 6000,
			// Captain from 4000, Lieutenant from 2000 and Sergeant below that.
			if (moveairplane.Total_Score > 20000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), "   General");
				// Rankscore is the rank bonus added into the total, fixed for each tier.
				Rankscore = 20000;
			}
			else if (moveairplane.Total_Score >= 8000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), "   Colonel");
				Rankscore = 10000;
			}
			else if (moveairplane.Total_Score >= 6000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), "     Major");
				Rankscore = 8000;
			}
			else if (moveairplane.Total_Score >= 4000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), "   Captain");
				Rankscore = 6000;
			}
			else if (moveairplane.Total_Score >= 2000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), " Lieutenant");
				Rankscore = 4000;
			}
			else if (moveairplane.Total_Score < 2000) {
				GUI.Label(new Rect(Screen.width / 2 + 32, 420, 320, 32), "  Sergeant");
				Rankscore = 2000;
			}
			// Truncates the timer to whole units; the time bonus is that value times 100.
			Copytime = (int)TimeLeft.bossTimer;
			GUI.Label(new Rect(Screen.width / 2 + 96, 480, 160, 32), RuntimeServices.op_Addition("00", Copytime * 100));
			// Example: a score of 5000 ranks Captain with a 6000 bonus; with a 74% ratio and a
			// timer of 30 the total is 5000 + 7400 + 6000 + 3000 = 21400.
			Total_Score = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", moveairplane.Total_Score + hitRatio * 100, Rankscore), Copytime * 100));
			if (StageEnd == 0) {
				Total_ScoreTMP = Total_Score;
				StageEnd = 1;
			}
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(Screen.width / 2 + 96, 540, 160, 32), RuntimeServices.InvokeBinaryOperator("op_Addition", "0", Total_ScoreTMP)}, typeof(MonoBehaviour));
		}
	}

}

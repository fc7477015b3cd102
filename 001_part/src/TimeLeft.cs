using System;
using UnityEngine;

[Serializable]
public class TimeLeft : MonoBehaviour
{
	
	public GUISkin mainskin;
	private string TimerText;
	public float startTime = 120;
	public static int timeLeft = 120;
	public static int timeLeft_mes = 120;
	public static int timerStop;
	public static int timerRestart;
	public static int bossAwake;
	public Color Color_bossAwake;
	public bool timerFlg = false;
	// タイマーフラグ
	public bool timerEraseFlg = true;
	
	
	public static float bossTimer = 100;
	
	
	///<summary>
	///Called just before any of the Update methods is called the first time.
	///
	///Use this function to initialize your variables.  
	///This function is called after all Awake functions have finished. It is used 
	///to initialize any variables or game state before the game starts.
	///</summary>
	public void Start()
	{
		// Statics survive a level reload, so they are reset here.
		timeLeft = (int)startTime;
		timeLeft_mes = (int)startTime;
		bossTimer = 100;
		timerFlg = false;
		bossAwake = 0;
	}
	
	///<summary>
	///Update is called once every frame.
	///
	///We use this function to update anything that needs to be updated every frame. 
	///</summary>
	public void Update()
	{
		bool istrue = true;
		
		if ((moveairplane.stageclear >= 1) || (moveairplane.gameover == 1))
		{
			// ゲームオーバならタイマーストップ。
			timerFlg = true;
		}
		
		// Counts down from level load, not from Start; timeLeft_mes keeps negative values while
		// timeLeft is clamped at 0.
		timeLeft = (int)(startTime - Time.timeSinceLevelLoad);
		timeLeft_mes = (int)(startTime - Time.timeSinceLevelLoad);
		
		
		timeLeft = Mathf.Max(0, timeLeft);
		
		if (bossAwake != 0)
		{
			// Boss timer freezes once stage clear or game over has set timerFlg.
			if (timerFlg != istrue)
				bossTimer -= Time.deltaTime;
			
			bossTimer = Mathf.Max(0, bossTimer);
			TimerText = FormatTime(bossTimer);
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = mainskin;
		
		GUI.contentColor = Color.white;
		
		if (bossAwake != 0)
			GUI.contentColor = new Color(0.95f, 0, 0);
		else
			GUI.contentColor = Color.white;
		
		// Between -2 and 0 seconds past zero the boss timer text shows instead of the countdown.
		if (timeLeft_mes >= 0)
			GUI.Label(new Rect(Screen.width / 2 - 20, Screen.height / 2 - 300, 120, 40), timeLeft + "");
		
		else if (timeLeft_mes > -2 && timeLeft_mes < 0)
			GUI.Label(new Rect(Screen.width / 2 - 20, Screen.height / 2 - 300, 160, 40), TimerText + "");
		else
			GUI.Label(new Rect(Screen.width / 2 - 20, Screen.height / 2 - 300, 120, 40), "");
		
		
		// Drawn at the same spot as the countdown, so it overlaps it while the boss is awake.
		if (bossAwake != 0)
			GUI.Label(new Rect(Screen.width / 2 - 20, Screen.height / 2 - 300, 160, 40), TimerText + "");
	}
	
	///<param name="time">
	///The time in seconds.
	///</param>
	///<returns>
	///The formatted string.
	///</returns>
	public virtual string FormatTime(object time)
	{
		// Whole seconds plus one tenth digit, e.g. 12.37 gives "12.3".
		int intTime = (int)Convert.ToSingle(time);
		int minutes = intTime;
		int tenths = (int)(Convert.ToSingle(time) * 10);
		tenths = tenths % 10;
		
		string timeText = "";
		timeText = timeText + minutes;
		timeText = timeText + "." + tenths;
		
		return timeText;
	}
}

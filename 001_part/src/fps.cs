/*
 * Shows the average frame rate in the attached GUIText and refreshes it every updateInterval
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;

	public fps()
	{
		updateInterval = 0.5f;
	}

	public void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	public void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's rate, scaled by timeScale. Dividing by frames gives the mean: frames
		// at 60, 50 and 40 show 50.00.
		accum += (Time.timeScale / Time.deltaTime);
		frames = frames + 1;
		if (0 >= timeleft)
		{
			guiText.text = string.Empty + (accum / (float)frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}

/*
 * Plays the first clip at start, then each frame swaps to the clip whose index another script
 * writes into the shared static PlayAudioNum.
 */
#pragma warning disable 109

using System;
using UnityEngine;

[Serializable]
public class Changeaudio : MonoBehaviour
{
	public AudioClip[] AudioSource;

	public static object PlayAudioNum;

	private int currentPlayNum;

	public virtual void Start()
	{
		audio.clip = AudioSource[0];
		audio.Play();
		PlayAudioNum = 0;
		currentPlayNum = 0;
	}

	public virtual void Update()
	{
		// Boxed comparison matches by int value.
		if (!object.Equals(currentPlayNum, PlayAudioNum))
		{
			audio.Stop();
			audio.clip = AudioSource[(int)PlayAudioNum];
			audio.Play();
			currentPlayNum = (int)PlayAudioNum;
		}
	}

	public virtual void Main()
	{
	}

	public Changeaudio()
	{
	}
}

/*
 * Same clip switching driven by a static index, except that -1 stops playback without selecting a
 * clip.
 */
#pragma warning disable 109

using System;
using UnityEngine;

[Serializable]
public class ChangeaudioEffect : MonoBehaviour
{
	public AudioClip[] AudioSource;

	public static int PlayAudioNum;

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
		if (PlayAudioNum == -1)
		{
			audio.Stop();
			// Setting currentPlayNum to -1 here makes the next check equal, so AudioSource is
			// never indexed with -1.
			currentPlayNum = -1;
		}
		if (currentPlayNum != PlayAudioNum)
		{
			audio.Stop();
			audio.clip = AudioSource[PlayAudioNum];
			audio.Play();
			currentPlayNum = PlayAudioNum;
		}
	}

	public virtual void Main()
	{
	}

	public ChangeaudioEffect()
	{
	}
}

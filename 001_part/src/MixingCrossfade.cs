using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The hit reaction of the current aircraft (every aircraft carries it): when CharacterDamage raises hitL or
/// hitR, it crossfades to the left or right hit clip and holds the twin gun's fire (dontShot) for half a second.
/// </summary>
[Serializable]
public class MixingCrossfade : MonoBehaviour
{
	public static int hitL;
	public static int hitR;
	public static bool dontShot;

	public virtual void Update()
	{
		if (SelectCharacter.currentPlayer != gameObject || dontShot) return;
		if (hitL == 1) StartCoroutine(HitReaction("hit_left"));
		else if (hitR == 1) StartCoroutine(HitReaction("hit_right"));
	}

	public virtual IEnumerator HitReaction(string clip)
	{
		animation.CrossFade(clip);
		dontShot = true;
		yield return new WaitForSeconds(0.5f);
		hitL = 0;
		hitR = 0;
		dontShot = false;
	}
}

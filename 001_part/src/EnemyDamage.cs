using System;
using UnityEngine;

/// <summary>
/// An enemy's hit points: it receives the ApplyDamage that the guns, bullet_collision and magic_collision send.
/// At none left it adds its score, is destroyed, and, once the boss is awake (only the boss is left then),
/// clears the stage.
/// </summary>
[Serializable]
public class EnemyDamage : MonoBehaviour
{
	public float hitPoints = 100;
	public int score = 100;

	public virtual void ApplyDamage(float damage)
	{
		// Both barrels of the twin gun can hit in one frame, before the destruction takes effect.
		if (hitPoints <= 0) return;
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			moveairplane.Total_Score += score;
			Destroy(gameObject);
			if (GameFlowController.BossAwakeFlg) moveairplane.stageclear = 1;
		}
	}
}

using System;
using UnityEngine;

/// <summary>
/// Flies a wingman (every aircraft carries it): while its aircraft is not the current player, it eases toward
/// Npc_pos, the formation point that SelectCharacter gives it.
/// </summary>
[Serializable]
public class moveairplane_NpcControlA : MonoBehaviour
{
	public Transform Npc_pos;
	public float damping = 1;

	public virtual void Update()
	{
		if (SelectCharacter.currentPlayer == gameObject || !Npc_pos) return;
		transform.position = Vector3.Lerp(transform.position, Npc_pos.position, damping * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, Npc_pos.rotation, damping * Time.deltaTime);
	}
}

/*
 * On entering a trigger tagged Enemy, spawns an impact where a ray toward the enemy's centre hits,
 * sends ApplyDamage (100 by default) up the enemy's hierarchy, and counts one hit in
 * Result_score.Totalhits.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class magic_collision : MonoBehaviour
{
	public GameObject impactPrefab;
	public int damage;

	public magic_collision()
	{
		damage = 100;
	}

	public void Start()
	{
	}

	public virtual IEnumerator OnTriggerEnter(Collider collideInfo)
	{
		if (collideInfo.gameObject.tag == "Enemy")
		{
			RaycastHit hit;
			hit = default(RaycastHit);
			Vector3 direction = collideInfo.gameObject.transform.position - transform.position;
			if (Physics.Raycast(transform.position, direction, out hit))
				UnityEngine.Object.Instantiate(impactPrefab, hit.point, Quaternion.LookRotation(hit.normal));
			collideInfo.SendMessageUpwards("ApplyDamage", (int)damage, SendMessageOptions.DontRequireReceiver);
			Result_score.Totalhits = Result_score.Totalhits + 1;
			// The wait comes after all the effects, so it delays none of them.
			yield return new WaitForSeconds(2f);
		}
	}
}

using System;
using UnityEngine;

[Serializable]
public class bullet_collision : MonoBehaviour
{
	public GameObject impactPrefab;
	public int damage;
	public GameObject target;

	public bullet_collision()
	{
		damage = 10;
	}

	public void Start()
	{
	}

	public void OnTriggerEnter(Collider collideInfo)
	{
		if (collideInfo.gameObject.tag == "Enemy")
		{
			RaycastHit hit;
			hit = default(RaycastHit);
			Vector3 direction = collideInfo.gameObject.transform.position - transform.position;
			// The ray result supplies the impact point and normal; a ray that misses (from inside
			// the enemy) leaves no impact, and the damage goes to the enemy entered.
			if (Physics.Raycast(transform.position, direction, out hit))
				UnityEngine.Object.Instantiate(impactPrefab, hit.point, Quaternion.LookRotation(hit.normal));
			collideInfo.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			target = collideInfo.gameObject;
			// After two seconds sets the struck enemy's material alpha to 0.
			Invoke("fadeOut", 2.0f);
			Result_score.Totalhits = Result_score.Totalhits + 1;
		}
	}
	
	public virtual void fadeOut()
	{
		int alpha = 0;
		// Only alpha changes; the shader decides whether that hides the object.
		Color color = target.renderer.material.color;
		float a;
		color.a = (a = alpha);
		Color color2;
		target.renderer.material.color = (color2 = color);
	}
}

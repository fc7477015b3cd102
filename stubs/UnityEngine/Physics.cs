// Stand-in for the game engine (UnityEngine) physics: every collider is a sphere of its radius (scaled by its
// transform) at its transform's position. Each frame rigidbodies move by their velocity; pairs that start to
// overlap get OnTriggerEnter (either one a trigger) or OnCollisionEnter, trigger pairs that part get
// OnTriggerExit. Colliders under one root object never meet, nor do two triggers. Raycasts hit the nearest
// sphere that is not a trigger and does not hold the ray's origin.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual float Radius => 0.5f;

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal Transform Root
		{
			get
			{
				Transform t = transform;
				while (t.parent != null) t = t.parent;
				return t;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius => radius;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// height is never read here; in Unity it sets the capsule's length.
		/// </summary>
		public float height = 2;
		internal override float Radius => radius;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Only velocity exists here: no gravity, mass or forces act on the body, while a Unity
		/// Rigidbody falls under gravity by default.
		/// </summary>
		public Vector3 velocity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
				if (go.selfActive)
					foreach (Component c in go.components)
						if (c is Collider col) list.Add(col);
			return list;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.Objects().ToArray())
				if (go.selfActive && go.rigidbody is Rigidbody body) go.transform.position += body.velocity * dt;
			List<Collider> all = Colliders();
			var roots = all.ConvertAll(c => c.Root);
			var centers = all.ConvertAll(c => c.transform.position);
			var radii = all.ConvertAll(c => c.WorldRadius);
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<Action>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (roots[i] == roots[j] || a.isTrigger && b.isTrigger) continue;
					Vector3 pa = centers[i], pb = centers[j];
					float ra = radii[i], rb = radii[j], distance = Vector3.Distance(pa, pb);
					bool trigger = a.isTrigger || b.isTrigger;
					if (distance < ra + rb)
					{
						now.Add((a, b));
						if (touching.Contains((a, b))) continue;
						if (trigger) events.Add(() => { Engine.Send(a.gameObject, "OnTriggerEnter", b); Engine.Send(b.gameObject, "OnTriggerEnter", a); });
						else
						{
							var contact = new ContactPoint { point = pa + (pb - pa) * (ra / (ra + rb)) };
							events.Add(() =>
							{
								Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = new[] { contact } });
								Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = new[] { contact } });
							});
						}
					}
					else if (trigger && touching.Contains((a, b)))
						events.Add(() => { Engine.Send(a.gameObject, "OnTriggerExit", b); Engine.Send(b.gameObject, "OnTriggerExit", a); });
				}
			touching = now;
			foreach (Action e in events) e();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger) continue;
				Vector3 center = c.transform.position, oc = origin - center;
				float r = c.WorldRadius, b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
				if (cc <= 0 || b > 0) continue;
				float disc = b * b - cc;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t >= nearest) continue;
				nearest = t;
				Vector3 point = origin + d * t;
				hitInfo = new RaycastHit { point = point, normal = (point - center) / r, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}

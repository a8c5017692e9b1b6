// Stand-in for the Unity engine: plain box physics (gravity, blocking, trigger and collision messages, Raycast).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		// An axis-aligned box from the center and size times the scale; rotation is left out.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(s, center), Vector3.Scale(s, LocalSize));
			}
		}
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		/// <summary>
		/// This box is always upright, with y as the long side; Unity's CapsuleCollider can also
		/// lie along x or z through its direction setting.
		/// </summary>
		internal override Vector3 LocalSize { get { return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		/// <summary>
		/// Velocity changes at once here, even on a kinematic body; Unity applies forces at the
		/// next physics step and kinematic bodies ignore them.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
			else velocity += force / mass * Time.fixedDeltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		const float Skin = 1e-4f;
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static void Reset() { touching.Clear(); }

		static List<Collider> Colliders(IEnumerable<GameObject> objects)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		// Bodies fall and move one axis at a time, stopping at solid colliders; then contacts begin and end.
		internal static void Step(List<GameObject> objects, float dt)
		{
			List<Collider> colliders = Colliders(objects);
			Dictionary<Rigidbody, Vector3> before = new Dictionary<Rigidbody, Vector3>();
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || go.destroyed || !go.activeInHierarchy) continue;
				// Gravity is fixed at 9.81 downward here; Unity takes it from Physics.gravity,
				// which can be changed.
				if (!body.isKinematic && body.useGravity) body.velocity += new Vector3(0, -9.81f * dt, 0);
				before[body] = body.velocity;
				if (!body.isKinematic) Move(body, colliders, dt);
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb) continue;
					if (!Touch(a.bounds, b.bounds, 1e-3f)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					// A pair that is already touching gets no further message; Unity sends
					// OnTriggerStay or OnCollisionStay on every step.
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						if (!a.destroyed && !b.destroyed && b.enabled && a.enabled) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						Vector3 va = Velocity(ra, before), vb = Velocity(rb, before);
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, relativeVelocity = vb - va }, SendMessageOptions.DontRequireReceiver);
						if (!b.destroyed) b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, relativeVelocity = va - vb }, SendMessageOptions.DontRequireReceiver);
					}
				}
			// Only pairs with a trigger are told they parted; unlike Unity, this stub never sends
			// OnCollisionExit.
			foreach (KeyValuePair<Collider, Collider> pair in touching)
			{
				Collider a = pair.Key, b = pair.Value;
				if (now.Contains(pair) || a.destroyed || b.destroyed || !(a.isTrigger || b.isTrigger)) continue;
				a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
			}
			touching = now;
		}

		static Vector3 Velocity(Rigidbody body, Dictionary<Rigidbody, Vector3> before)
		{
			Vector3 v;
			return body != null && before.TryGetValue(body, out v) ? v : Vector3.zero;
		}

		static void Move(Rigidbody body, List<Collider> colliders, float dt)
		{
			List<Collider> own = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == body);
			List<Collider> solid = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody != body);
			Transform t = body.transform;
			Vector3 v = body.velocity;
			bool grounded = false;
			for (int axis = 0; axis < 3; axis++)
			{
				float delta = v[axis] * dt;
				if (delta == 0) continue;
				float allowed = delta;
				foreach (Collider mine in own)
				{
					Bounds a = mine.bounds;
					foreach (Collider other in solid)
					{
						Bounds b = other.bounds;
						if (!Overlap(a, b, (axis + 1) % 3) || !Overlap(a, b, (axis + 2) % 3)) continue;
						float gap = delta > 0 ? b.min[axis] - a.max[axis] : b.max[axis] - a.min[axis];
						if (delta > 0 && gap >= -Skin && gap < allowed) allowed = Math.Max(gap, 0);
						if (delta < 0 && gap <= Skin && gap > allowed) allowed = Math.Min(gap, 0);
					}
				}
				Vector3 p = t.position;
				p[axis] += allowed;
				t.position = p;
				if (allowed != delta) v[axis] = 0;
				if (axis == 1 && delta < 0 && allowed != delta) grounded = true;
			}
			// Resting on something, a body slides to a stop (friction 0.6).
			if (grounded)
			{
				float slow = 0.6f * 9.81f * dt;
				v.x = Math.Abs(v.x) <= slow ? 0 : v.x - Math.Sign(v.x) * slow;
				v.z = Math.Abs(v.z) <= slow ? 0 : v.z - Math.Sign(v.z) * slow;
			}
			body.velocity = v;
		}

		static bool Overlap(Bounds a, Bounds b, int axis) { return a.min[axis] < b.max[axis] - Skin && b.min[axis] < a.max[axis] - Skin; }
		static bool Touch(Bounds a, Bounds b, float eps)
		{
			for (int i = 0; i < 3; i++) if (a.min[i] > b.max[i] + eps || b.min[i] > a.max[i] + eps) return false;
			return true;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(origin, direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit hit; return Raycast(origin, direction, out hit, distance); }
		// The nearest enabled solid collider box along the ray, leaving out boxes the origin is strictly inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders(Engine.Objects))
			{
				// Triggers are skipped here, but Unity's Raycast hits them by default, as set by
				// Physics.queriesHitTriggers.
				if (c.isTrigger) continue;
				Bounds b = c.bounds;
				Vector3 min = b.min, max = b.max;
				bool inside = true;
				for (int i = 0; i < 3; i++) inside &= origin[i] > min[i] && origin[i] < max[i];
				if (inside) continue;
				float near = 0f, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { if (origin[i] < min[i] || origin[i] > max[i]) far = -1; continue; }
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= distance && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, point = origin + d * near, distance = near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}

// Plain physics stand-in: rigidbodies integrate forces and velocity with drag and constraints (no
// gravity); overlapping collider bounds give trigger and collision messages; rays hit bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		Vector3 force, impulse;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1;
		public bool isKinematic { get; set; }

		public void AddForce(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f / mass; break;
				case ForceMode.Impulse: impulse += f / mass; break;
				default: impulse += f; break;
			}
		}

		internal void Integrate(float dt)
		{
			if (isKinematic) { force = impulse = Vector3.zero; return; }
			Vector3 v = (velocity + force * dt + impulse) * (1f / (1f + drag * dt));
			force = impulse = Vector3.zero;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			velocity = v;
			// A child moves by the step in its parent's space, so its world position gathers no
			// rounding from the round trip through a rotated parent.
			Transform p = transform.parent;
			if (p == null) transform.position += v * dt;
			else transform.localPosition += p.InverseTransformPoint(p.position + v * dt);
			Vector3 w = angularVelocity;
			if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
			if (w.sqrMagnitude > 0)
				transform.rotation = Quaternion.Euler(w * (dt * Mathf.Rad2Deg)) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
				return null;
			}
		}
		/// <summary>World-space axis-aligned bounds.</summary>
		internal virtual (Vector3 min, Vector3 max) Bounds() => Box(Vector3.zero, Vector3.one);
		internal (Vector3, Vector3) Box(Vector3 center, Vector3 size)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			return (c - h, c + h);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override (Vector3, Vector3) Bounds() => Box(center, size);
	}

	/// <summary>A wheel: its motor torque pushes its body forward, its brake slows it, rpm follows the speed.</summary>
	public class WheelCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float rpm { get; private set; }
		/// <summary>
		/// The stub pushes the body by motorTorque / radius whether or not the wheel touches
		/// anything, and takes rpm from the body's speed along the wheel's forward axis. Unity's
		/// wheel drives only while grounded and reports the wheel's own spin.
		/// </summary>
		internal void Drive(float dt)
		{
			Rigidbody body = attachedRigidbody;
			if (body == null) return;
			Vector3 forward = transform.forward;
			body.AddForce(forward * (motorTorque / radius), ForceMode.Force);
			float speed = Vector3.Dot(body.velocity, forward);
			if (brakeTorque > 0)
				body.velocity -= forward * (Math.Sign(speed) * Math.Min(Math.Abs(speed), brakeTorque / radius / body.mass * dt));
			rpm = speed / (2 * (float)Math.PI * radius) * 60;
		}
		internal override (Vector3, Vector3) Bounds() => Box(Vector3.zero, Vector3.one * (radius * 2));
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() => Engine.Objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y
			&& a.min.z <= b.max.z && a.max.z >= b.min.z;

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				rb.Integrate(dt);
			foreach (WheelCollider w in Live().OfType<WheelCollider>()) w.Drive(dt);
			// As in Unity, a wheel meets the ground by its own suspension ray and touches no collider.
			List<Collider> all = Live().Where(c => !(c is WheelCollider)).ToList();
			var bounds = all.Select(c => c.Bounds()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// As in Unity, a pair needs a rigidbody, and parts of one body do not touch.
					if ((ra == null && rb == null) || (ra != null && ra == rb) || !Overlap(bounds[i], bounds[j])) continue;
					// Overlapping solid colliders here only get messages and pass through each
					// other, unlike Unity, which also separates them when a non-kinematic body is
					// involved.
					now.Add((a, b));
					// Only Enter and Exit are sent, unlike Unity, which also sends a Stay message
					// on each physics step while a pair keeps touching.
					if (!touching.Contains((a, b))) Message(a, b, "Enter");
				}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) Message(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Message(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			// The contact point is the midpoint of the two transforms' positions, unlike Unity,
			// which reports points on the touching surfaces.
			Vector3 point = (a.transform.position + b.transform.position) * 0.5f;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				object arg = trigger ? other : new Collision
				{
					collider = other,
					contacts = new[] { new ContactPoint { point = point, thisCollider = self, otherCollider = other } }
				};
				string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
				Engine.Send(self.gameObject, message, arg);
				Rigidbody body = self.attachedRigidbody;
				if (body != null && body.gameObject != self.gameObject) Engine.Send(body.gameObject, message, arg);
			}
		}

		/// <summary>As in Unity, every layer but layer 2, "Ignore Raycast".</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) =>
			Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				var (min, max) = c.Bounds();
				// As in Unity, a ray does not see the collider that it starts inside.
				if (Overlap((origin, origin), (min, max))) continue;
				float t0 = 0, t1 = best;
				if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)
					|| !Slab(origin.z, d.z, min.z, max.z, ref t0, ref t1)) continue;
				best = t0;
				hit = new RaycastHit { collider = c, distance = t0, point = origin + d * t0 };
			}
			return hit.collider != null;
		}
		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) (a, b) = (b, a);
			t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}
}

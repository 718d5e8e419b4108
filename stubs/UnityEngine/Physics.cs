// Stand-in for the Unity engine's physics: axis-aligned boxes only (BoxCollider: position plus
// center, size times scale). Bodies move by their velocity, overlapping pairs get the trigger or
// collision messages, solid overlaps are pushed apart along the shorter of x and y (the lighter body
// gives way and bounces as the larger bounciness of the pair says), and raycasts find the nearest
// box. No rotation or friction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public PhysicMaterial material;

		internal virtual bool GetBox(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }

		// the body that carries this collider: on its object or a parent's
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal bool Live { get { return enabled && gameObject.active && !destroyed && !gameObject.destroyed; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.localScale;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
			Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			min = c - half;
			max = c + half;
			return true;
		}
	}

	// how much of the speed into a surface comes back out (0 none, 1 all)
	public class PhysicMaterial : Object
	{
		public float bounciness;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
		public float mass = 1f;

		// a force over the next fixed step, as Unity's default force mode
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, Mathf.Infinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
		}

		// the nearest box the ray enters within the distance; a box the ray starts in (or on) is not hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = distance;
			bool found = false;
			foreach (Collider c in Engine.Colliders())
			{
				Vector3 min, max;
				if (!c.GetBox(out min, out max)) continue;
				float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Get(origin, i), v = Get(d, i), lo = Get(min, i), hi = Get(max, i);
					if (Math.Abs(v) < 1e-9f)
					{
						if (o < lo || o > hi) miss = true;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
					if (t1 > tNear) { tNear = t1; axis = i; }
					if (t2 < tFar) tFar = t2;
					if (tNear > tFar) miss = true;
				}
				if (miss || axis < 0 || tNear <= 0 || tNear > best) continue;
				best = tNear;
				found = true;
				Vector3 n = Vector3.zero;
				Set(ref n, axis, Get(d, axis) > 0 ? -1f : 1f);
				hitInfo.point = origin + d * tNear;
				hitInfo.normal = n;
				hitInfo.collider = c;
			}
			return found;
		}

		internal static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static void Set(ref Vector3 v, int i, float f) { if (i == 0) v.x = f; else if (i == 1) v.y = f; else v.z = f; }

		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void ResetContacts() { contacts.Clear(); }

		// one fixed step: move the bodies, send the messages, push solid overlaps apart
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody rb = go.rigidbody;
				if (rb == null || rb.isKinematic || !go.active) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
				go.transform.position = go.transform.position + rb.velocity * dt;
			}

			List<Collider> all = Engine.Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					if ((ra == null && rbb == null) || (ra != null && ra == rbb)) continue;
					// solid contacts need a body that is not kinematic
					bool moving = (ra != null && !ra.isKinematic) || (rbb != null && !rbb.isKinematic);
					if (!a.isTrigger && !b.isTrigger && !moving) continue;
					if (Overlap(a, b)) now.Add((a, b));
				}

			// the solid pairs are settled as the step found them, as Unity resolves a contact before
			// its messages (a block a ball switches off still sends the ball back)
			var solid = new List<(Collider, Collider)>();
			foreach (var pair in now)
				if (!pair.Item1.isTrigger && !pair.Item2.isTrigger) solid.Add(pair);

			foreach (var pair in now)
				Send(pair.Item1, pair.Item2, contacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in contacts)
				if (!now.Contains(pair)) Send(pair.Item1, pair.Item2, "Exit");
			contacts = now;

			foreach (var pair in solid)
			{
				Collider a = pair.Item1, b = pair.Item2;
				Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
				bool bMovesA = ra != null && !ra.isKinematic, bMovesB = rbb != null && !rbb.isKinematic;
				if (bMovesA && (!bMovesB || ra.mass <= rbb.mass)) PushOut(ra, a, b);
				else if (bMovesB) PushOut(rbb, b, a);
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			if (!a.GetBox(out amin, out amax) || !b.GetBox(out bmin, out bmax)) return false;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Send(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			if (trigger)
			{
				Engine.Message(a.gameObject, "OnTrigger" + phase, b);
				Engine.Message(b.gameObject, "OnTrigger" + phase, a);
			}
			else
			{
				Engine.Message(a.gameObject, "OnCollision" + phase, new Collision { collider = b });
				Engine.Message(b.gameObject, "OnCollision" + phase, new Collision { collider = a });
			}
		}

		static void PushOut(Rigidbody rb, Collider mine, Collider other)
		{
			Vector3 amin, amax, bmin, bmax;
			if (!Overlap(mine, other) || !mine.GetBox(out amin, out amax) || !other.GetBox(out bmin, out bmax)) return;
			float right = bmax.x - amin.x, left = amax.x - bmin.x, up = bmax.y - amin.y, down = amax.y - bmin.y;
			float dx = right < left ? right : -left, dy = up < down ? up : -down;
			Vector3 v = rb.velocity;
			float fBounce = Math.Max(mine.material != null ? mine.material.bounciness : 0f, other.material != null ? other.material.bounciness : 0f);
			if (Math.Abs(dx) < Math.Abs(dy)) { rb.transform.position = rb.transform.position + new Vector3(dx, 0, 0); if (fBounce == 0 || v.x * dx < 0) v.x = -v.x * fBounce; }
			else { rb.transform.position = rb.transform.position + new Vector3(0, dy, 0); if (fBounce == 0 || v.y * dy < 0) v.y = -v.y * fBounce; }
			rb.velocity = v;
		}
	}
}

// Stand-in for Unity 4's physics: colliders as world boxes, overlaps sent as trigger and collision
// messages, rigidbodies moved by their velocity. Not Unity and not a physics engine: a plain replacement
// written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Colliders are reduced to axis-aligned world boxes. Each step moves non-kinematic bodies by
	/// velocity and gravity, pushes them out of solid colliders that have no rigidbody, then
	/// compares box overlaps with the last step's set to send enter and exit messages. Unity
	/// instead uses the true shapes, also sends Stay messages and separates rigidbodies from each
	/// other. AddForce adds force times the step without dividing by mass, and
	/// collisionDetectionMode is stored but never read.
	/// </summary>
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyConstraints constraints;
		/// <summary> A force over one physics step (Unity's ForceMode.Force). </summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity = velocity + force * Host.step; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		/// <summary> The world box: the local box's corners through the transform. </summary>
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = LocalCenter, h = LocalSize / 2;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// The sphere becomes the cube around it, so its corners still overlap and take ray hits,
		/// unlike Unity's round collider.
		/// </summary>
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary> Upright, 2 high. </summary>
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2, Math.Max(2f, radius * 2), radius * 2); } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class LayerMask
	{
		/// <summary> Unity's built-in layers, then the project's own from 8 on. </summary>
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Earth", "StageWall", "Region_Intruder", "Character", "Item", "Trigger" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName ?? string.Empty) is int i && i >= 0 && layerName != "" ? i : -1; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<long> ignoredLayers = new HashSet<long>();
		static readonly HashSet<Tuple<Collider, Collider>> ignoredPairs = new HashSet<Tuple<Collider, Collider>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Reset() { ignoredLayers.Clear(); ignoredPairs.Clear(); touching.Clear(); }

		static long LayerKey(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }
		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) ignoredLayers.Add(LayerKey(layer1, layer2)); else ignoredLayers.Remove(LayerKey(layer1, layer2));
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains(LayerKey(layer1, layer2)); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore) { ignoredPairs.Add(Tuple.Create(collider1, collider2)); ignoredPairs.Add(Tuple.Create(collider2, collider1)); }
			else { ignoredPairs.Remove(Tuple.Create(collider1, collider2)); ignoredPairs.Remove(Tuple.Create(collider2, collider1)); }
		}

		static List<Collider> Live()
		{
			return Host.objects.Where(g => g).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}

		static bool Ignored(Collider a, Collider b)
		{
			return ignoredPairs.Contains(Tuple.Create(a, b)) || GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer);
		}

		static bool Overlap(Collider a, Collider b, out Vector3 point)
		{
			Vector3 amin, amax, bmin, bmax;
			a.WorldBox(out amin, out amax); b.WorldBox(out bmin, out bmax);
			point = Vector3.zero;
			if (amax.x < bmin.x || bmax.x < amin.x || amax.y < bmin.y || bmax.y < amin.y || amax.z < bmin.z || bmax.z < amin.z) return false;
			Vector3 lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
			Vector3 hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
			point = (lo + hi) / 2;
			return true;
		}

		/// <summary> One physics step: bodies move by their velocity (gravity where used, resting on solid colliders below), then overlaps send their messages. </summary>
		internal static void Simulate(float dt)
		{
			List<Collider> all = Live();
			foreach (Rigidbody body in Host.objects.Where(g => g).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity = body.velocity + gravity * dt;
				Vector3 move = body.velocity * dt;
				if (Frozen(body, 0)) move.x = 0;
				if (Frozen(body, 1)) move.y = 0;
				if (Frozen(body, 2)) move.z = 0;
				body.transform.position = body.transform.position + move;
				PushOut(body, all);
			}

			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Unlike Unity, a pair whose bodies are all kinematic, or a kinematic body
					// against a static collider, still gets OnCollisionEnter here.
					if (ra == null && rb == null || ra == rb || Ignored(a, b)) continue;
					Vector3 point;
					if (!Overlap(a, b, out point)) continue;
					Tuple<Collider, Collider> key = Tuple.Create(a, b);
					now.Add(key);
					if (touching.Contains(key)) continue;
					if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else { Send(a, "OnCollisionEnter", Hit(b, point)); Send(b, "OnCollisionEnter", Hit(a, point)); }
				}
			foreach (Tuple<Collider, Collider> gone in touching)
				if (!now.Contains(gone) && gone.Item1 && gone.Item2 && gone.Item1.enabled && gone.Item2.enabled)
					if (gone.Item1.isTrigger || gone.Item2.isTrigger) { Send(gone.Item1, "OnTriggerExit", gone.Item2); Send(gone.Item2, "OnTriggerExit", gone.Item1); }
					else { Send(gone.Item1, "OnCollisionExit", new Collision { collider = gone.Item2 }); Send(gone.Item2, "OnCollisionExit", new Collision { collider = gone.Item1 }); }
			touching = now;
		}

		static Collision Hit(Collider other, Vector3 point)
		{
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point } } };
		}

		/// <summary> The message goes to the collider's object and, when its body sits on a parent, to the body's object too. </summary>
		static void Send(Collider to, string message, object value)
		{
			if (!to) return;
			foreach (Component c in to.gameObject.components.ToArray()) if (!c.destroyed) Host.Invoke(c, message, value, true);
			Rigidbody body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject)
				foreach (Component c in body.gameObject.components.ToArray()) if (!c.destroyed) Host.Invoke(c, message, value, true);
		}

		/// <summary> Whether the body's constraints freeze its position along axis 0 (x), 1 (y) or 2 (z): FreezePositionX, Y, Z are 2, 4, 8. </summary>
		static bool Frozen(Rigidbody body, int axis) { return ((int)body.constraints & 2 << axis) != 0; }

		/// <summary>
		/// A body is pushed out of each solid collider without a rigidbody that it has sunk into (a floor, a wall),
		/// along the axis of least overlap that its constraints don't freeze, and stops moving along that axis.
		/// </summary>
		static void PushOut(Rigidbody body, List<Collider> all)
		{
			foreach (Collider mine in body.GetComponentsInChildren<Collider>().Where(c => c.enabled && !c.isTrigger))
				foreach (Collider other in all)
				{
					if (other.isTrigger || other.attachedRigidbody != null || Ignored(mine, other)) continue;
					Vector3 p, mmin, mmax, omin, omax;
					if (!Overlap(mine, other, out p)) continue;
					mine.WorldBox(out mmin, out mmax); other.WorldBox(out omin, out omax);
					float[] moveOut = { omax.x - mmin.x, omin.x - mmax.x, omax.y - mmin.y, omin.y - mmax.y, omax.z - mmin.z, omin.z - mmax.z };
					int least = -1;
					for (int i = 0; i < moveOut.Length; i++) if (!Frozen(body, i / 2) && (least < 0 || Math.Abs(moveOut[i]) < Math.Abs(moveOut[least]))) least = i;
					if (least < 0 || moveOut[least] == 0) continue;
					Vector3 axis = new Vector3(least / 2 == 0 ? 1 : 0, least / 2 == 1 ? 1 : 0, least / 2 == 2 ? 1 : 0);
					body.transform.position = body.transform.position + axis * moveOut[least];
					body.velocity = body.velocity - Vector3.Scale(body.velocity, axis);
				}
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Live())
			{
				Vector3 min, max;
				c.WorldBox(out min, out max);
				float near = 0, far = float.MaxValue;
				// Every enabled collider is tested, including triggers and the Ignore Raycast
				// layer, and a box that holds the origin is hit at the origin itself. Unity's
				// default mask leaves out Ignore Raycast, and a ray that starts inside a collider
				// does not hit it.
				if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far) || !Slab(origin.z, d.z, min.z, max.z, ref near, ref far)) continue;
				hits.Add(new RaycastHit { collider = c, point = origin + d * near });
			}
			return hits.ToArray();
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}

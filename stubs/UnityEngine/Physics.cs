// Engine stand-in: plain physics. Colliders are boxes aligned to the world axes around their object;
// a Rigidbody moves by its velocity, slowed by its drag; no gravity and no solid contacts. Triggers
// send OnTriggerEnter when two colliders begin to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine {

[Flags]
public enum RigidbodyConstraints { None = 0, FreezeRotationY = 32 }

public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 angularVelocity;
	public float drag;
	public bool isKinematic;
	public bool freezeRotation;
	public RigidbodyConstraints constraints;
	Vector3 moved;

	// Moves the body at the next physics step; moves asked for in one frame add up.
	public void MovePosition (Vector3 position) { moved = moved + (position - transform.position); }

	/// <summary>
	/// The torque goes straight into the angular velocity, with none of the mass or inertia that
	/// Unity divides by.
	/// </summary>
	public void AddTorque (Vector3 torque) { angularVelocity = angularVelocity + torque * Time.deltaTime; }

	internal void Step (float dt) {
		Vector3 p = transform.position + moved;
		moved = Vector3.zero;
		if (!isKinematic) {
			p = p + velocity * dt;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
			if (angularVelocity.magnitude > 7) angularVelocity = angularVelocity.normalized * 7;
			// Only the y part of the angular velocity turns the body, while Unity turns it about
			// all three axes.
			if (!freezeRotation && (constraints & RigidbodyConstraints.FreezeRotationY) == 0)
				transform.rotation = Quaternion.Euler(0, angularVelocity.y * dt * Mathf.Rad2Deg, 0) * transform.rotation;
		}
		transform.position = p;
	}
}

public class Collider : Behaviour {
	public bool isTrigger;
	internal virtual Vector3 Center { get { return Vector3.zero; } }
	internal virtual Vector3 Size { get { return Vector3.one; } }

	internal Rigidbody attachedRigidbody { get {
		for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
		return null;
	} }

	internal void Box (out Vector3 min, out Vector3 max) {
		Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(Center, s), size = Vector3.Scale(Size, s);
		Vector3 h = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) / 2;
		min = c - h; max = c + h;
	}

	internal static Vector3 Capsule (float radius, float height) { return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); }
}

public class BoxCollider : Collider {
	public Vector3 center, size = Vector3.one;
	internal override Vector3 Center { get { return center; } }
	internal override Vector3 Size { get { return size; } }
}

public class SphereCollider : Collider {
	public Vector3 center;
	public float radius = 0.5f;
	internal override Vector3 Center { get { return center; } }
	internal override Vector3 Size { get { return Vector3.one * 2 * radius; } }
}

public class CapsuleCollider : Collider {
	public Vector3 center;
	public float radius = 0.5f, height = 2;
	internal override Vector3 Center { get { return center; } }
	internal override Vector3 Size { get { return Capsule(radius, height); } }
}

public class CharacterController : Collider {
	public Vector3 center;
	public float radius = 0.5f, height = 2;
	internal override Vector3 Center { get { return center; } }
	internal override Vector3 Size { get { return Capsule(radius, height); } }
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
	public float distance;
}

public static class Physics {
	internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

	internal static void Step (float dt) {
		foreach (GameObject g in Engine.objects.ToArray()) {
			Rigidbody r = g.activeInHierarchy ? g.GetComponent<Rigidbody>() : null;
			if (r != null) r.Step(dt);
		}
		List<Collider> all = Engine.Live<Collider>();
		Vector3[] min = new Vector3[all.Count], max = new Vector3[all.Count];
		Rigidbody[] body = new Rigidbody[all.Count];
		for (int i = 0; i < all.Count; i++) { all[i].Box(out min[i], out max[i]); body[i] = all[i].attachedRigidbody; }
		HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
		List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
		// Sorted along z, only boxes whose z ranges meet are paired.
		int[] order = new int[all.Count];
		for (int k = 0; k < order.Length; k++) order[k] = k;
		System.Array.Sort(order, (a, b) => min[a].z.CompareTo(min[b].z));
		for (int oi = 0; oi < order.Length; oi++)
			for (int oj = oi + 1; oj < order.Length && min[order[oj]].z <= max[order[oi]].z; oj++) {
				int i = Math.Min(order[oi], order[oj]), j = Math.Max(order[oi], order[oj]);
				if (!all[i].isTrigger && !all[j].isTrigger || (object)body[i] == body[j] || !Overlap(min[i], max[i], min[j], max[j])) continue;
				KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(all[i], all[j]);
				now.Add(pair);
				if (!touching.Contains(pair) && !touching.Contains(new KeyValuePair<Collider, Collider>(all[j], all[i]))) entered.Add(pair);
			}
		touching = now;
		// No OnTriggerStay or OnTriggerExit follows when a pair stays or parts, unlike Unity.
		foreach (KeyValuePair<Collider, Collider> p in entered) { Enter(p.Key, p.Value); Enter(p.Value, p.Key); }
	}

	static void Enter (Collider self, Collider other) {
		if (Object.Dead(self) || Object.Dead(self.gameObject)) return;
		Engine.Send(self.gameObject, "OnTriggerEnter", other, false);
		Rigidbody r = self.attachedRigidbody;
		if (r != null && r.gameObject != self.gameObject) Engine.Send(r.gameObject, "OnTriggerEnter", other, false);
	}

	static bool Overlap (Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1) {
		return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
	}

	// The nearest collider on a layer in the mask; a ray that starts inside a box does not hit it.
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
		hitInfo = new RaycastHit();
		Vector3 d = direction.normalized;
		float best = maxDistance;
		foreach (Collider c in Engine.Live<Collider>()) {
			if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
			Vector3 min, max;
			c.Box(out min, out max);
			float near = 0, far = float.MaxValue;
			bool inside = true;
			float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int k = 0; k < 3 && near <= far; k++) {
				if (o[k] < lo[k] || o[k] > hi[k]) inside = false;
				if (Math.Abs(v[k]) < 1e-8f) { if (o[k] < lo[k] || o[k] > hi[k]) far = -1; continue; }
				float t1 = (lo[k] - o[k]) / v[k], t2 = (hi[k] - o[k]) / v[k];
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			if (inside || near > far || near > best) continue;
			best = near;
			hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
		}
		return (object)hitInfo.collider != null;
	}

	public static Collider[] OverlapSphere (Vector3 position, float radius) {
		return Engine.Live<Collider>().FindAll(c => {
			Vector3 min, max;
			c.Box(out min, out max);
			Vector3 q = new Vector3(Math.Max(min.x, Math.Min(position.x, max.x)), Math.Max(min.y, Math.Min(position.y, max.y)), Math.Max(min.z, Math.Min(position.z, max.z)));
			return Vector3.Distance(q, position) <= radius;
		}).ToArray();
	}
}
}

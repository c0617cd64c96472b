// Stand-in for the Unity engine: plain physics - rigid bodies and forces, sphere and box colliders, trigger and collision contacts, bounces, joints and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public enum ConfigurableJointMotion { Locked, Free }

/// <summary>
/// Only added forces and ConstantForce change the velocity. This stub applies no gravity, whereas
/// Unity pulls every body whose useGravity is on, which is the default.
/// </summary>
public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 angularVelocity;
	public float drag;
	public float mass = 1f;
	[NonSerialized] internal Vector3 force;
	[NonSerialized] internal Vector3 torque;

	internal float InvMass { get { return 1f / Math.Max(mass, 1e-7f); } }

	public void AddForce(Vector3 force) { this.force += force; }

	// Plain: the body's inertia is taken as its mass.
	public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
}

public class ConstantForce : Behaviour {
	public Vector3 force;
}

public class Collider : Component {
	public bool isTrigger;
	bool m_enabled = true;
	[NonSerialized] internal readonly int id = ++Physics.ids;

	public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

	// The body on this object or the nearest ancestor.
	public Rigidbody attachedRigidbody {
		get {
			for (Transform t = transform; !ReferenceEquals(t, null); t = t.m_parent) {
				Rigidbody rb = t.GetComponent<Rigidbody>();
				if (rb != null) return rb;
			}
			return null;
		}
	}

	internal virtual Shape GetShape() { return new Shape(); }
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
	public Vector3 center;

	internal override Shape GetShape() {
		Vector3 s = transform.lossyScale;
		Shape sh = new Shape();
		sh.c = transform.TransformPoint(center);
		sh.r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		return sh;
	}
}

public class BoxCollider : Collider {
	public Vector3 size = Vector3.one;
	public Vector3 center;

	internal override Shape GetShape() {
		Vector3 s = Vector3.Scale(size, transform.lossyScale);
		Shape sh = new Shape();
		sh.box = true;
		sh.c = transform.TransformPoint(center);
		sh.rot = transform.rotation;
		sh.half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
		return sh;
	}
}

// A collider in world space: a sphere (c, r) or an oriented box (c, rot, half extents).
internal struct Shape {
	public bool box;
	public Vector3 c, half;
	public float r;
	public Quaternion rot;
}

public class Collision {
	readonly Collider m_collider;
	readonly Rigidbody m_body;

	internal Collision(Collider other, Rigidbody otherBody) {
		m_collider = other;
		m_body = otherBody;
	}

	public Collider collider { get { return m_collider; } }
	public Rigidbody rigidbody { get { return m_body; } }
	// The other body's object when it has one, else the other collider's, as in the engine.
	public GameObject gameObject { get { return m_body != null ? m_body.gameObject : m_collider.gameObject; } }
	public Transform transform { get { return gameObject.transform; } }
}

public class Joint : Component {
	Rigidbody m_connected;
	Vector3 m_relPos;
	Quaternion m_relRot = Quaternion.identity;

	// Connecting records where this object sits relative to the connected body.
	public Rigidbody connectedBody {
		get { return m_connected; }
		set {
			m_connected = value;
			if (value == null) return;
			Quaternion inv = Quaternion.Inverse(value.transform.rotation);
			m_relPos = inv * (transform.position - value.transform.position);
			m_relRot = inv * transform.rotation;
		}
	}

	internal Rigidbody OwnBody { get { return GetComponent<Rigidbody>(); } }

	/// <summary>
	/// Hold moves this object straight onto its recorded pose and copies the connected body's
	/// velocity. Unity's FixedJoint instead holds the bodies through the physics solver and does
	/// not set the transform directly.
	/// </summary>
	internal void Hold() {
		if (m_connected == null) return;
		Transform ct = m_connected.transform;
		transform.position = ct.position + ct.rotation * m_relPos;
		transform.rotation = ct.rotation * m_relRot;
		Rigidbody own = OwnBody;
		if (own != null) own.velocity = m_connected.velocity;
	}
}

public class FixedJoint : Joint { }

public class ConfigurableJoint : Joint {
	public ConfigurableJointMotion zMotion = ConfigurableJointMotion.Free;
}

public struct RaycastHit {
	Collider m_collider;

	internal RaycastHit(Collider c) { m_collider = c; }

	public Collider collider { get { return m_collider; } }
}

public static class Physics {
	const int DefaultRaycastLayers = ~(1 << 2);
	static readonly bool[,] ignored = new bool[32, 32];
	static Dictionary<long, Pair> pairs = new Dictionary<long, Pair>();
	internal static int ids;

	class Pair {
		public Collider a, b;
		public Rigidbody ra, rb;
		public bool trigger;
		public Vector3 normal;
		public float depth;
	}

	public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) {
		ignored[layer1 & 31, layer2 & 31] = ignore;
		ignored[layer2 & 31, layer1 & 31] = ignore;
	}

	internal static void Reset() {
		Array.Clear(ignored, 0, ignored.Length);
		pairs.Clear();
	}

	static bool Live(GameObject g) { return !g.destroyed && g.active && g.InScene; }

	// One fixed step: forces and drag, motion, joints, contacts (push-out and bounce), locked
	// axes, then the trigger and collision messages.
	internal static void Simulate(float dt) {
		List<Rigidbody> bodies = new List<Rigidbody>();
		List<Collider> cols = new List<Collider>();
		List<Joint> joints = new List<Joint>();
		foreach (GameObject g in Engine.objects.ToArray()) {
			if (!Live(g)) continue;
			foreach (Component c in g.components) {
				if (c.destroyed) continue;
				if (c is Rigidbody) bodies.Add((Rigidbody)c);
				else if (c is Collider && ((Collider)c).enabled) cols.Add((Collider)c);
				else if (c is Joint) joints.Add((Joint)c);
			}
		}

		List<KeyValuePair<ConfigurableJoint, Vector3>> locks = new List<KeyValuePair<ConfigurableJoint, Vector3>>();
		foreach (Joint j in joints)
			if (j is ConfigurableJoint) locks.Add(new KeyValuePair<ConfigurableJoint, Vector3>((ConfigurableJoint)j, j.transform.position));

		foreach (Rigidbody rb in bodies) {
			ConstantForce cf = rb.GetComponent<ConstantForce>();
			if (cf != null && cf.enabled) rb.force += cf.force;
			float inv = rb.InvMass;
			rb.velocity += rb.force * (inv * dt);
			rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
			rb.angularVelocity += rb.torque * (inv * dt);
			rb.angularVelocity *= Math.Max(0f, 1f - 0.05f * dt);
			rb.force = Vector3.zero;
			rb.torque = Vector3.zero;
			Transform t = rb.transform;
			t.position = t.position + rb.velocity * dt;
			float w = rb.angularVelocity.magnitude;
			if (w > 1e-9f) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity / w) * t.rotation;
		}

		foreach (Joint j in joints) if (j is FixedJoint) j.Hold();

		int n = cols.Count;
		Shape[] shapes = new Shape[n];
		Rigidbody[] owners = new Rigidbody[n];
		for (int i = 0; i < n; i++) {
			shapes[i] = cols[i].GetShape();
			Rigidbody rb = cols[i].attachedRigidbody;
			owners[i] = rb != null && Live(rb.gameObject) ? rb : null;
		}
		List<Pair> now = new List<Pair>();
		for (int i = 0; i < n; i++) {
			if (owners[i] == null) continue;
			for (int k = 0; k < n; k++) {
				if (k == i || (owners[k] != null && k < i)) continue;
				if (ReferenceEquals(owners[k], owners[i])) continue;
				if (ignored[cols[i].gameObject.layer & 31, cols[k].gameObject.layer & 31]) continue;
				if (Joined(joints, owners[i], owners[k])) continue;
				Vector3 normal;
				float depth;
				if (!Overlap(shapes[i], shapes[k], out normal, out depth)) continue;
				Pair p = new Pair();
				p.a = cols[i]; p.b = cols[k]; p.ra = owners[i]; p.rb = owners[k];
				p.trigger = cols[i].isTrigger || cols[k].isTrigger;
				p.normal = normal;
				p.depth = depth;
				now.Add(p);
			}
		}

		foreach (Pair p in now) {
			if (p.trigger) continue;
			float ia = p.ra.InvMass, ib = p.rb != null ? p.rb.InvMass : 0f, sum = ia + ib;
			p.ra.transform.position = p.ra.transform.position + p.normal * (p.depth * ia / sum);
			if (p.rb != null) p.rb.transform.position = p.rb.transform.position - p.normal * (p.depth * ib / sum);
			float vn = Vector3.Dot(p.ra.velocity - (p.rb != null ? p.rb.velocity : Vector3.zero), p.normal);
			if (vn < 0f) {
				// Twice the closing speed makes every solid contact a fully elastic bounce, unlike
				// Unity's default material, which has no bounciness. With masses 1 and 1 and a
				// closing speed vn of -4, sum is 2 and imp is 4, so the bodies leave at +4 along
				// the normal.
				float imp = -2f * vn / sum;
				p.ra.velocity += p.normal * (imp * ia);
				if (p.rb != null) p.rb.velocity -= p.normal * (imp * ib);
			}
		}

		foreach (KeyValuePair<ConfigurableJoint, Vector3> l in locks) {
			ConfigurableJoint j = l.Key;
			Vector3 pos = j.transform.position, v = Vector3.zero;
			Rigidbody own = j.OwnBody;
			if (own != null) v = own.velocity;
			if (j.zMotion == ConfigurableJointMotion.Locked) { pos.z = l.Value.z; v.z = 0f; }
			j.transform.position = pos;
			if (own != null) own.velocity = v;
		}

		Dictionary<long, Pair> next = new Dictionary<long, Pair>();
		foreach (Pair p in now) next[Key(p.a, p.b)] = p;
		foreach (KeyValuePair<long, Pair> old in pairs) {
			Pair cur;
			bool still = next.TryGetValue(old.Key, out cur) && cur.trigger == old.Value.trigger;
			if (!still && old.Value.trigger) {
				Contact(old.Value.a, "OnTriggerExit", old.Value.b);
				Contact(old.Value.b, "OnTriggerExit", old.Value.a);
			}
		}
		Dictionary<long, Pair> before = pairs;
		pairs = next;
		foreach (Pair p in now) {
			Pair old;
			bool existed = before.TryGetValue(Key(p.a, p.b), out old) && old.trigger == p.trigger;
			if (p.trigger) {
				string msg = existed ? "OnTriggerStay" : "OnTriggerEnter";
				Contact(p.a, msg, p.b);
				Contact(p.b, msg, p.a);
			} else if (!existed) {
				Contact(p.a, "OnCollisionEnter", new Collision(p.b, p.rb));
				Contact(p.b, "OnCollisionEnter", new Collision(p.a, p.ra));
			}
		}
	}

	static long Key(Collider a, Collider b) {
		int lo = Math.Min(a.id, b.id), hi = Math.Max(a.id, b.id);
		return ((long)lo << 32) | (uint)hi;
	}

	// Bodies held together by a joint do not collide with each other.
	static bool Joined(List<Joint> joints, Rigidbody a, Rigidbody b) {
		if (b == null) return false;
		foreach (Joint j in joints) {
			Rigidbody c = j.connectedBody;
			if (c == null) continue;
			Rigidbody own = j.OwnBody;
			if ((own == a && c == b) || (own == b && c == a)) return true;
		}
		return false;
	}

	// To the collider's object, and to its body's object when that is an ancestor.
	static void Contact(Collider self, string message, object arg) {
		GameObject g = self.gameObject;
		if (!g.destroyed && g.active) Engine.Send(g, message, true, arg);
		Rigidbody rb = self.attachedRigidbody;
		if (rb != null && !ReferenceEquals(rb.gameObject, g) && rb.gameObject.active) Engine.Send(rb.gameObject, message, true, arg);
	}

	// Overlap of a with b; normal points from b towards a (the way to push a out), depth how far.
	static bool Overlap(Shape a, Shape b, out Vector3 normal, out float depth) {
		if (!a.box && !b.box) {
			Vector3 d = a.c - b.c;
			float dist = d.magnitude;
			depth = a.r + b.r - dist;
			normal = dist > 1e-6f ? d / dist : Vector3.up;
			return depth > 0f;
		}
		if (!a.box) return SphereBox(a, b, out normal, out depth);
		if (!b.box) {
			bool hit = SphereBox(b, a, out normal, out depth);
			normal = -normal;
			return hit;
		}
		// Two boxes are compared by their world-axis bounds from Extents, so rotated boxes overlap
		// sooner than in Unity, which tests their true oriented shapes.
		Vector3 ea = Extents(a), eb = Extents(b), dc = a.c - b.c;
		float[] o = { ea.x + eb.x - Math.Abs(dc.x), ea.y + eb.y - Math.Abs(dc.y), ea.z + eb.z - Math.Abs(dc.z) };
		int axis = 0;
		for (int i = 1; i < 3; i++) if (o[i] < o[axis]) axis = i;
		depth = o[axis];
		float[] dcs = { dc.x, dc.y, dc.z };
		float sign = dcs[axis] < 0f ? -1f : 1f;
		normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
		return o[0] > 0f && o[1] > 0f && o[2] > 0f;
	}

	// World-axis half extents of an oriented box.
	static Vector3 Extents(Shape s) {
		Vector3 ax = s.rot * new Vector3(s.half.x, 0f, 0f), ay = s.rot * new Vector3(0f, s.half.y, 0f), az = s.rot * new Vector3(0f, 0f, s.half.z);
		return new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
	}

	static bool SphereBox(Shape s, Shape box, out Vector3 normal, out float depth) {
		Vector3 p = Quaternion.Inverse(box.rot) * (s.c - box.c);
		Vector3 h = box.half;
		Vector3 q = new Vector3(Clamp(p.x, h.x), Clamp(p.y, h.y), Clamp(p.z, h.z));
		Vector3 diff = p - q;
		float dist = diff.magnitude;
		if (dist > 1e-6f) {
			normal = box.rot * (diff / dist);
			depth = s.r - dist;
			return depth > 0f;
		}
		float[] gap = { h.x - Math.Abs(p.x), h.y - Math.Abs(p.y), h.z - Math.Abs(p.z) };
		float[] pc = { p.x, p.y, p.z };
		int axis = 0;
		for (int i = 1; i < 3; i++) if (gap[i] < gap[axis]) axis = i;
		float sign = pc[axis] < 0f ? -1f : 1f;
		normal = box.rot * new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
		depth = gap[axis] + s.r;
		return true;
	}

	static float Clamp(float v, float h) { return v < -h ? -h : (v > h ? h : v); }

	// The nearest collider along the ray, triggers included; a ray that starts inside a collider
	// does not hit it.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
		hitInfo = new RaycastHit();
		bool found = false;
		float best = distance;
		foreach (GameObject g in Engine.objects.ToArray()) {
			if (!Live(g) || (layerMask & (1 << (g.layer & 31))) == 0) continue;
			foreach (Component c in g.components) {
				Collider col = c as Collider;
				if (col == null || col.destroyed || !col.enabled) continue;
				float t;
				if (!Cast(col.GetShape(), ray, out t) || t > best || (found && t >= best)) continue;
				found = true;
				best = t;
				hitInfo = new RaycastHit(col);
			}
		}
		return found;
	}

	static bool Cast(Shape s, Ray ray, out float t) {
		t = 0f;
		if (!s.box) {
			Vector3 oc = ray.origin - s.c;
			float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - s.r * s.r;
			if (c <= 0f) return false;
			float disc = b * b - c;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			return t >= 0f;
		}
		Quaternion inv = Quaternion.Inverse(s.rot);
		Vector3 lo = inv * (ray.origin - s.c), ld = inv * ray.direction;
		float[] o = { lo.x, lo.y, lo.z }, d = { ld.x, ld.y, ld.z }, h = { s.half.x, s.half.y, s.half.z };
		if (Math.Abs(o[0]) <= h[0] && Math.Abs(o[1]) <= h[1] && Math.Abs(o[2]) <= h[2]) return false;
		float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
		int axis = -1;
		for (int i = 0; i < 3; i++) {
			if (Math.Abs(d[i]) < 1e-12f) {
				if (Math.Abs(o[i]) > h[i]) return false;
				continue;
			}
			float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
			if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
			if (t1 > tmin) { tmin = t1; axis = i; }
			if (t2 < tmax) tmax = t2;
			if (tmin > tmax) return false;
		}
		if (axis < 0 || tmin < 0f) return false;
		t = tmin;
		return true;
	}
}

}

// Stand-in for the Unity engine: Transform - local position, rotation and scale composed through the parent hierarchy.
using System.Collections.Generic;

namespace UnityEngine {

public class Transform : Component {
	internal Vector3 lp;
	internal Quaternion lr = Quaternion.identity;
	internal Vector3 ls = Vector3.one;
	internal Transform m_parent;
	internal readonly List<Transform> children = new List<Transform>();

	public Vector3 localPosition { get { return lp; } set { lp = value; } }
	public Quaternion localRotation { get { return lr; } set { lr = value.Normalized(); } }
	public Vector3 localScale { get { return ls; } set { ls = value; } }
	public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

	public Vector3 position {
		get { return ReferenceEquals(m_parent, null) ? lp : m_parent.TransformPoint(lp); }
		set { lp = ReferenceEquals(m_parent, null) ? value : m_parent.InverseTransformPoint(value); }
	}

	public Quaternion rotation {
		get { return ReferenceEquals(m_parent, null) ? lr : m_parent.rotation * lr; }
		set { localRotation = ReferenceEquals(m_parent, null) ? value : Quaternion.Inverse(m_parent.rotation) * value; }
	}

	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

	/// <summary>
	/// World scale here is the plain product of each parent's local scale, with rotation ignored.
	/// Unity works lossyScale out from the whole world matrix, so the two differ when a parent is
	/// rotated and its scale is uneven.
	/// </summary>
	public Vector3 lossyScale {
		get { return ReferenceEquals(m_parent, null) ? ls : Vector3.Scale(m_parent.lossyScale, ls); }
	}

	// Setting the parent keeps the world position, rotation and scale, as in the engine.
	public Transform parent {
		get { return m_parent; }
		set {
			if (ReferenceEquals(value, m_parent)) return;
			for (Transform t = value; !ReferenceEquals(t, null); t = t.m_parent)
				if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make " + name + " a child of itself"); return; }
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			Unlink();
			if (!ReferenceEquals(value, null)) Link(value);
			position = pos;
			rotation = rot;
			Vector3 ps = ReferenceEquals(m_parent, null) ? Vector3.one : m_parent.lossyScale;
			ls = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
		}
	}

	internal void Link(Transform p) { m_parent = p; p.children.Add(this); }

	void Unlink() {
		if (!ReferenceEquals(m_parent, null)) m_parent.children.Remove(this);
		m_parent = null;
	}

	static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

	public Vector3 TransformPoint(Vector3 p) {
		Vector3 v = lp + lr * Vector3.Scale(ls, p);
		return ReferenceEquals(m_parent, null) ? v : m_parent.TransformPoint(v);
	}

	public Vector3 InverseTransformPoint(Vector3 p) {
		if (!ReferenceEquals(m_parent, null)) p = m_parent.InverseTransformPoint(p);
		Vector3 v = Quaternion.Inverse(lr) * (p - lp);
		return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
	}

	// A direct child by name, active or not; "a/b" walks down a path of children.
	public Transform Find(string name) {
		int slash = name.IndexOf('/');
		string first = slash < 0 ? name : name.Substring(0, slash);
		foreach (Transform c in children) {
			if (c.gameObject.destroyed || c.gameObject.name != first) continue;
			if (slash < 0) return c;
			Transform deeper = c.Find(name.Substring(slash + 1));
			if (deeper != null) return deeper;
		}
		return null;
	}

	// Rotation about the object's own axes.
	public void Rotate(Vector3 eulerAngles) { localRotation = lr * Quaternion.Euler(eulerAngles); }

	public void RotateAround(Vector3 point, Vector3 axis, float angle) {
		Quaternion q = Quaternion.AngleAxis(angle, axis);
		position = point + q * (position - point);
		rotation = q * rotation;
	}

	// Moves along the object's own axes.
	public void Translate(Vector3 translation) { position = position + rotation * translation; }
}

}

// Stand-in for the Unity engine: the base Object (equal to null once destroyed), Instantiate with its deep copy, Destroy and the scene-wide finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string m_name = "";
	internal bool destroyed;

	public virtual string name { get { return m_name; } set { m_name = value; } }

	public override string ToString() { return name + " (" + GetType().Name + ")"; }

	internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

	public static bool operator ==(Object a, Object b) {
		bool an = IsNull(a), bn = IsNull(b);
		if (an || bn) return an && bn;
		return ReferenceEquals(a, b);
	}

	public static bool operator !=(Object a, Object b) { return !(a == b); }

	public static implicit operator bool(Object o) { return !IsNull(o); }

	public static Object Instantiate(Object original) { return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity); }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, true, position, rotation); }

	public static void Destroy(Object obj) { Destroy(obj, 0f); }

	public static void Destroy(Object obj, float t) {
		if (!IsNull(obj)) Engine.QueueDestroy(obj, t);
	}

	public static void DontDestroyOnLoad(Object target) {
		GameObject go = target as GameObject;
		if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).gameObject;
		if (!IsNull(go)) go.keep = true;
	}

	public static Object FindObjectOfType(Type type) {
		Object[] all = FindObjectsOfType(type);
		return all.Length > 0 ? all[0] : null;
	}

	public static Object[] FindObjectsOfType(Type type) {
		List<Object> found = new List<Object>();
		foreach (GameObject g in Engine.objects.ToArray()) {
			if (g.destroyed || !g.active || !g.InScene) continue;
			if (type.IsInstanceOfType(g)) found.Add(g);
			foreach (Component c in g.components)
				if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
		}
		return found.ToArray();
	}
}

// The copy Instantiate makes: the whole hierarchy, every component and its fields, with references
// into the copied hierarchy pointed at the copies.
static class Cloner {
	internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
		if (Object.IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
		GameObject src = original as GameObject;
		if (ReferenceEquals(src, null) && original is Component) src = ((Component)original).gameObject;
		// Any other kind of Object is refused with an ArgumentException in this stub, while Unity
		// can instantiate any Object, such as a material or a ScriptableObject.
		if (ReferenceEquals(src, null)) throw new ArgumentException("Instantiate: only GameObjects and components can be copied here.");
		Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		List<Component[]> pairs = new List<Component[]>();
		GameObject root = CopyObject(src, null, map, pairs);
		root.name = src.name + "(Clone)";
		root.transform.localPosition = place ? position : src.transform.position;
		root.transform.localRotation = place ? rotation : src.transform.rotation;
		foreach (Component[] p in pairs) CopyFields(p[0], p[1], map);
		foreach (Component[] p in pairs) Engine.Created(p[1]);
		return original is GameObject ? root : (Object)map[original];
	}

	static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, object> map, List<Component[]> pairs) {
		GameObject dst = new GameObject(src.name);
		dst.tag = src.tag;
		dst.layer = src.layer;
		dst.SetActiveQuietly(src.active);
		map[src] = dst;
		map[src.transform] = dst.transform;
		Transform t = dst.transform;
		t.lp = src.transform.lp;
		t.lr = src.transform.lr;
		t.ls = src.transform.ls;
		if (parent != null) t.Link(parent);
		foreach (Component c in src.components) {
			if (c is Transform || c.destroyed) continue;
			Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
			copy.Attach(dst);
			dst.components.Add(copy);
			map[c] = copy;
			pairs.Add(new Component[] { c, copy });
		}
		foreach (Transform child in src.transform.children.ToArray())
			if (!child.gameObject.destroyed) CopyObject(child.gameObject, t, map, pairs);
		return dst;
	}

	// Fields of the component's own classes (scripts and the engine's component types), not the
	// engine's bookkeeping in Object, Component and MonoBehaviour; [NonSerialized] fields keep the
	// value the new instance was made with, as in the engine.
	static void CopyFields(Component src, Component dst, Dictionary<object, object> map) {
		for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType) {
			if (t == typeof(MonoBehaviour)) continue;
			// Private fields of any type are copied in this stub, while Unity's copy carries only
			// serialized fields, so in Unity a plain private field starts at its initial value in
			// the copy.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				f.SetValue(dst, Map(f.GetValue(src), map));
			}
		}
	}

	static object Map(object v, Dictionary<object, object> map) {
		if (v == null) return null;
		object mapped;
		if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
		Array a = v as Array;
		if (a != null) {
			if (a.Rank != 1) return a.Clone();
			Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
			return copy;
		}
		IList list = v as IList;
		if (list != null && (v is ArrayList || (v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)))) {
			IList copy = (IList)Activator.CreateInstance(v.GetType());
			foreach (object o in list) copy.Add(Map(o, map));
			return copy;
		}
		// Any other reference, such as a plain class instance or a dictionary, is shared by
		// original and copy in this stub, while Unity gives the copy its own instance of a
		// serializable class.
		return v;
	}
}

}

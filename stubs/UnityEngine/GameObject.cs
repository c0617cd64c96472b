// Stand-in for the Unity engine: GameObject - name, tag, layer, its own active flag, components, SendMessage and the Find calls over the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public sealed class GameObject : Object {
	bool m_active = true;
	string m_tag = "Untagged";
	readonly Transform m_transform;
	internal readonly List<Component> components = new List<Component>();
	internal bool prefabRoot;
	internal bool keep;

	public GameObject() : this("New Game Object") { }

	public GameObject(string name) {
		this.name = name;
		m_transform = new Transform();
		m_transform.Attach(this);
		components.Add(m_transform);
		Engine.objects.Add(this);
	}

	/// <summary>
	/// Any string is stored as the tag and any int as the layer in this stub, while Unity rejects a
	/// tag not defined in its tag manager and a layer outside 0 to 31.
	/// </summary>
	public string tag { get { return m_tag; } set { m_tag = value; } }
	public int layer { get; set; }
	public Transform transform { get { return m_transform; } }

	// The object's own flag only, as in Unity 3: children of an inactive object keep running.
	public bool active {
		get { return m_active; }
		set {
			if (m_active == value) return;
			m_active = value;
			if (!value) Engine.StopRoutines(this);
			else if (InScene && !Engine.building) Engine.AwakeObject(this);
		}
	}

	internal void SetActiveQuietly(bool value) { m_active = value; }

	// In the scene: alive and not under a prefab made by Engine.Prefab.
	internal bool InScene {
		get {
			if (destroyed) return false;
			Transform t = m_transform;
			while (!ReferenceEquals(t.m_parent, null)) t = t.m_parent;
			return !t.gameObject.prefabRoot;
		}
	}

	// Kept across scene loads: this object or an ancestor went through DontDestroyOnLoad.
	internal bool Kept {
		get {
			for (Transform t = m_transform; !ReferenceEquals(t, null); t = t.m_parent)
				if (t.gameObject.keep) return true;
			return false;
		}
	}

	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

	public Component GetComponent(Type type) {
		foreach (Component c in components)
			if (type.IsInstanceOfType(c)) return c;
		return null;
	}

	public Component GetComponent(string type) {
		foreach (Component c in components)
			if (c.GetType().Name == type) return c;
		return null;
	}

	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

	public Component AddComponent(Type componentType) {
		if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract) {
			Debug.LogError("AddComponent asking for invalid type " + componentType);
			return null;
		}
		if (componentType == typeof(Transform)) return m_transform;
		Component c = (Component)Activator.CreateInstance(componentType, true);
		c.Attach(this);
		components.Add(c);
		Engine.Created(c);
		return c;
	}

	public Component AddComponent(string className) {
		Type t = Engine.FindComponentType(className);
		if (t == null) {
			Debug.LogError("AddComponent asking for invalid class name " + className);
			return null;
		}
		return AddComponent(t);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null); }

	public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value); }

	/// <summary>
	/// The name is compared whole in this stub, so a path such as a/b finds only an object
	/// literally named that, unlike Unity, which follows such a path down the hierarchy.
	/// </summary>
	public static GameObject Find(string name) {
		foreach (GameObject g in Engine.objects.ToArray())
			if (!g.destroyed && g.m_active && g.name == name && g.InScene) return g;
		return null;
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		GameObject[] all = FindGameObjectsWithTag(tag);
		return all.Length > 0 ? all[0] : null;
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject g in Engine.objects.ToArray())
			if (!g.destroyed && g.m_active && g.m_tag == tag && g.InScene) found.Add(g);
		return found.ToArray();
	}

	// Destroys at once, children first; the engine drops destroyed objects from its list later.
	internal void Kill() {
		if (destroyed) return;
		foreach (Transform child in m_transform.children.ToArray()) child.gameObject.Kill();
		destroyed = true;
		foreach (Component c in components) c.destroyed = true;
		Transform p = m_transform.m_parent;
		if (!ReferenceEquals(p, null)) p.children.Remove(m_transform);
		m_transform.m_parent = null;
	}
}

}

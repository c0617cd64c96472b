// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour, with coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {

public class Component : Object {
	internal GameObject m_go;

	internal void Attach(GameObject go) { m_go = go; }

	public GameObject gameObject { get { return m_go; } }
	public Transform transform { get { return m_go.transform; } }
	public override string name { get { return m_go.name; } set { m_go.name = value; } }
	/// <summary>
	/// Any tag is accepted here, unlike Unity, which rejects a tag not defined in its tag manager.
	/// </summary>
	public string tag { get { return m_go.tag; } set { m_go.tag = value; } }

	public Renderer renderer { get { return m_go.renderer; } }
	public AudioSource audio { get { return m_go.audio; } }
	public Camera camera { get { return m_go.camera; } }
	public Rigidbody rigidbody { get { return m_go.rigidbody; } }
	public Collider collider { get { return m_go.collider; } }
	public GUIText guiText { get { return m_go.guiText; } }
	public GUITexture guiTexture { get { return m_go.guiTexture; } }
	public ConstantForce constantForce { get { return m_go.constantForce; } }

	public Component GetComponent(Type type) { return m_go.GetComponent(type); }
	public Component GetComponent(string type) { return m_go.GetComponent(type); }
	public T GetComponent<T>() where T : Component { return m_go.GetComponent<T>(); }

	public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
	public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
}

public class Behaviour : Component {
	bool m_enabled = true;
	/// <summary>
	/// Setting enabled sends no OnEnable or OnDisable here, unlike Unity, which calls them when a
	/// script is switched on or off.
	/// </summary>
	public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
}

public class MonoBehaviour : Behaviour {
	internal bool awoken;
	internal bool started;

	public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }

	public Coroutine StartCoroutine(string methodName) {
		MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
		if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
		IEnumerator e;
		try { e = (IEnumerator)m.Invoke(this, null); }
		catch (Exception ex) { Engine.Report(ex); return null; }
		return Engine.StartRoutine(this, e, methodName);
	}

	// Stops the coroutines this behaviour started by that method name.
	public void StopCoroutine(string methodName) {
		foreach (Coroutine c in Engine.routines)
			if (ReferenceEquals(c.owner, this) && c.name == methodName) c.done = true;
	}
}

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class AsyncOperation : YieldInstruction {
	public bool isDone { get; internal set; }
	internal string scene;
	internal int dueFrame;
}

public sealed class Coroutine : YieldInstruction {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal string name;
	internal bool done;
	internal object wait;
	internal double resumeAt;
	internal int lastFrame;

	internal bool Ready() {
		if (wait is WaitForSeconds) return Time.Now >= resumeAt - 1e-6;
		if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
		if (wait is Coroutine) return ((Coroutine)wait).done;
		return true;
	}

	// Runs the routine up to its next yield.
	internal void Run() {
		lastFrame = Engine.frame;
		bool more;
		try { more = routine.MoveNext(); }
		catch (Exception e) { Engine.Report(e); done = true; return; }
		if (!more) { done = true; return; }
		wait = routine.Current;
		if (wait is WaitForSeconds) resumeAt = Time.Now + ((WaitForSeconds)wait).seconds;
	}
}

}

// Stand-in for the Unity engine: Input - the touches and the accelerometer reading, both set by the host.
namespace UnityEngine {

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public Vector2 deltaPosition;
	public TouchPhase phase;

	public Touch(int fingerId, Vector2 position, TouchPhase phase) {
		this.fingerId = fingerId;
		this.position = position;
		this.phase = phase;
		deltaPosition = new Vector2(0f, 0f);
	}
}

public static class Input {
	static Touch[] m_touches = new Touch[0];

	public static Vector3 acceleration { get; set; }

	public static int touchCount { get { return m_touches.Length; } }

	public static Touch GetTouch(int index) { return m_touches[index]; }

	// The touches of the coming frames; a zero deltaPosition is filled in from the same finger's
	// previous position.
	public static void SetTouches(params Touch[] touches) {
		Touch[] next = touches == null ? new Touch[0] : (Touch[])touches.Clone();
		for (int i = 0; i < next.Length; i++) {
			if (next[i].phase == TouchPhase.Began || next[i].deltaPosition != new Vector2(0f, 0f)) continue;
			foreach (Touch old in m_touches)
				if (old.fingerId == next[i].fingerId) next[i].deltaPosition = next[i].position - old.position;
		}
		m_touches = next;
	}

	internal static void Reset() {
		m_touches = new Touch[0];
		acceleration = Vector3.zero;
	}
}

}

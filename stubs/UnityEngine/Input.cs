// Stand-in for the Unity engine: Input - the touches and the accelerometer reading, both set by the host.
namespace UnityEngine {

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;

	public Touch(int fingerId, Vector2 position, TouchPhase phase) {
		this.fingerId = fingerId;
		this.position = position;
		this.phase = phase;
	}
}

public static class Input {
	static Touch[] m_touches = new Touch[0];

	public static Vector3 acceleration { get; set; }

	public static int touchCount { get { return m_touches.Length; } }

	public static Touch GetTouch(int index) { return m_touches[index]; }

	// The touches of the coming frames.
	public static void SetTouches(params Touch[] touches) {
		m_touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
	}

	internal static void Reset() {
		m_touches = new Touch[0];
		acceleration = Vector3.zero;
	}
}

}

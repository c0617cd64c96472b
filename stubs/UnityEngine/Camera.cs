// Stand-in for the Unity engine: the orthographic Camera, the Screen it maps onto, and the OnBecameVisible/OnBecameInvisible messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Camera : Behaviour {
	// Only the orthographic projection is modelled.
	public bool orthographic = true;
	public float orthographicSize = 5f;
	public int cullingMask = -1;

	public float aspect { get { return (float)Screen.width / Math.Max(1, Screen.height); } }

	// The first enabled camera on an active scene object tagged "MainCamera".
	public static Camera main {
		get {
			foreach (GameObject g in Engine.objects.ToArray()) {
				if (g.destroyed || !g.active || g.tag != "MainCamera" || !g.InScene) continue;
				Camera c = g.GetComponent<Camera>();
				if (c != null && c.enabled) return c;
			}
			return null;
		}
	}

	// The camera looks along its forward (+z); viewport (0.5, 0.5) is its position.
	public Vector3 ViewportToWorldPoint(Vector3 position) {
		Vector3 local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
		return transform.position + transform.rotation * local;
	}

	public Vector3 WorldToViewportPoint(Vector3 position) {
		Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
		return new Vector3(l.x / (2f * orthographicSize * aspect) + 0.5f, l.y / (2f * orthographicSize) + 0.5f, l.z);
	}

	public Vector3 ScreenToViewportPoint(Vector3 position) {
		return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
	}

	public Vector3 WorldToScreenPoint(Vector3 position) {
		Vector3 v = WorldToViewportPoint(position);
		return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
	}

	// From the screen point on the camera's plane, along the camera's forward.
	public Ray ScreenPointToRay(Vector3 position) {
		Vector3 v = ScreenToViewportPoint(position);
		return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, 0f)), transform.rotation * Vector3.forward);
	}

	// A renderer is seen when it is enabled, its object active, and the object's position lies in
	// the view rectangle of an enabled camera on an active object (rectangle grown by the object's
	// scale, layer in the camera's culling mask). Changes are sent to the object's scripts.
	internal static void CheckVisibility() {
		List<Camera> cams = new List<Camera>();
		List<Renderer> rends = new List<Renderer>();
		foreach (GameObject g in Engine.objects.ToArray()) {
			if (g.destroyed || !g.InScene) continue;
			foreach (Component c in g.components) {
				if (c.destroyed) continue;
				if (c is Camera && g.active && ((Camera)c).enabled) cams.Add((Camera)c);
				else if (c is Renderer) rends.Add((Renderer)c);
			}
		}
		foreach (Renderer r in rends) {
			GameObject g = r.gameObject;
			bool seen = false;
			if (r.enabled && g.active) {
				Vector3 p = g.transform.position, s = g.transform.lossyScale;
				float grow = Math.Max(Math.Abs(s.x), Math.Abs(s.y));
				foreach (Camera cam in cams) {
					if ((cam.cullingMask & (1 << (g.layer & 31))) == 0) continue;
					Vector3 l = Quaternion.Inverse(cam.transform.rotation) * (p - cam.transform.position);
					float hh = cam.orthographicSize, hw = hh * cam.aspect;
					if (Math.Abs(l.x) <= hw + grow && Math.Abs(l.y) <= hh + grow) { seen = true; break; }
				}
			}
			if (seen == r.visible) continue;
			r.visible = seen;
			if (!g.destroyed && g.active) Engine.Send(g, seen ? "OnBecameVisible" : "OnBecameInvisible", false, null);
		}
	}
}

public struct Resolution {
	public int width;
	public int height;

	public Resolution(int width, int height) { this.width = width; this.height = height; }
}

public static class Screen {
	static Resolution current = new Resolution(800, 480);

	public static Resolution currentResolution { get { return current; } set { current = value; } }
	public static int width { get { return current.width; } }
	public static int height { get { return current.height; } }

	internal static void Reset() { current = new Resolution(800, 480); }
}

}

// Stand-in for the Unity engine: audio - AudioSource (play position advances with frames, each Play printed), AudioClip, AudioListener.
using System;

namespace UnityEngine {

public class AudioClip : Object {
	readonly float m_length;

	public AudioClip(string name, float length) { this.name = name; m_length = length; }

	public float length { get { return m_length; } }
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float pitch = 1f;
	public bool loop;
	[NonSerialized] bool m_playing;
	[NonSerialized] float m_time;

	public bool isPlaying { get { return m_playing; } }

	public float time {
		get { return m_time; }
		set { m_time = clip == null ? 0f : Math.Max(0f, Math.Min(value, clip.length)); }
	}

	// Restarts from the beginning; a source on an inactive object or disabled does not play.
	public void Play() {
		if (!gameObject.active || !enabled) return;
		m_time = 0f;
		m_playing = clip != null && clip.length > 0f;
		Engine.Emit("sound: " + gameObject.name);
	}

	public void Stop() {
		m_playing = false;
		m_time = 0f;
	}

	// Real time, as audio is not slowed by the time scale; a clip ends unless it loops.
	internal static void Advance(float dt) {
		foreach (GameObject g in Engine.objects.ToArray()) {
			if (g.destroyed || !g.InScene) continue;
			foreach (Component c in g.components) {
				AudioSource s = c as AudioSource;
				if (s == null || !s.m_playing) continue;
				if (!g.active || !s.enabled || s.clip == null) { s.Stop(); continue; }
				s.m_time += dt * Math.Abs(s.pitch);
				if (s.m_time < s.clip.length) continue;
				if (s.loop) s.m_time %= s.clip.length;
				else s.Stop();
			}
		}
	}
}

public static class AudioListener {
	public static float volume = 1f;
}

}

// The host's part of the engine: starts the game in "Title", runs the frame loop at 1/60 s and turns
// typed commands into touches, tilt and device settings; prints what it is asked to show. It holds
// no game rule: all that happens comes from the game's own scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	public const float FrameTime = 1.0f / 60.0f;

	/// <summary>Frames a drag or a pinch moves over.</summary>
	const int MoveFrames = 5;

	/// <summary>Pixels between the two fingers when a pinch starts.</summary>
	const float PinchStart = 200;

	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	static readonly Assembly gameAssembly = typeof(GameManager).Assembly;

	/// <summary>Set once the application has been quit; the program stops reading then.</summary>
	public bool HasQuit;

	bool started;
	bool paused;

	public Host()
	{
		// The device lies flat, face up, until the player tilts it.
		Input.acceleration = new Vector3(0, 0, -1);
	}

	/// <summary>Loads Title, once: the device commands typed before it apply from its first frame.</summary>
	public void Start()
	{
		if (started)
		{
			return;
		}
		started = true;
		Engine.LoadScene("Title");
		// The first frame, as the phone shows it before the player can touch.
		Step();
	}

	/// <summary>Runs one command line: tap, drag, pinch, tilt, wait, show, prefs, screen, os,
	/// pause, resume, quit (and time). Lines starting with # and empty lines are skipped.</summary>
	public void Do(string line)
	{
		if (line == null)
		{
			return;
		}
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return;
		}
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string command = words[0].ToLowerInvariant();
		string rest = line.Substring(words[0].Length).Trim();
		if (command != "os" && command != "screen" && command != "tilt")
		{
			Start();
		}
		try
		{
			switch (command)
			{
				case "tap": Tap(rest); break;
				case "drag": Drag(words); break;
				case "pinch": Pinch(Number(words, 1), string.Join(" ", words, 2, words.Length - 2)); break;
				case "tilt": Input.acceleration = new Vector3(Number(words, 1), Number(words, 2), Number(words, 3)); break;
				case "wait": Wait(Number(words, 1)); break;
				case "show": Show(rest); break;
				case "prefs": Prefs(); break;
				case "time":
					Print("time " + Format(Time.time) + " s, scale " + Format(Time.timeScale) + ", scene " + Application.loadedLevelName);
					break;
				case "screen":
					Resolution r = new Resolution();
					r.width = (int)Number(words, 1);
					r.height = (int)Number(words, 2);
					Screen.currentResolution = r;
					break;
				case "os": SystemInfo.operatingSystem = rest; break;
				case "pause":
					Engine.ApplicationPause(true);
					paused = true;
					break;
				case "resume":
					paused = false;
					Engine.ApplicationPause(false);
					break;
				case "quit":
					Engine.ApplicationQuit();
					HasQuit = true;
					break;
				default: Print("unknown command: " + words[0]); break;
			}
		}
		catch (FormatException)
		{
			Print("bad command: " + line);
		}
		catch (Exception e)
		{
			// A script that throws is reported, as the engine's console would, and the session goes on.
			Print("error: " + e.GetType().Name + ": " + e.Message);
			Input.SetTouches();
		}
	}

	static float Number(string[] words, int i)
	{
		if (i >= words.Length)
		{
			throw new FormatException();
		}
		return float.Parse(words[i], NumberStyles.Float, inv);
	}

	/// <summary>Prints as the stand-in does: into Engine.Events and through Engine.Print.</summary>
	static void Print(string text)
	{
		Engine.Events.Add(text);
		if (Engine.Print != null)
		{
			Engine.Print(text);
		}
	}

	/// <summary>One frame; a paused app runs none.</summary>
	void Step()
	{
		if (!paused)
		{
			Engine.Step(FrameTime);
		}
	}

	void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / FrameTime);
		for (int i = 0; i < frames; i++)
		{
			Step();
		}
	}

	// ---- touches ----

	void Tap(string name)
	{
		Vector2 p;
		if (!ScreenPointOf(name, out p))
		{
			return;
		}
		Input.SetTouches(new Touch(0, p, TouchPhase.Began));
		Step();
		Input.SetTouches(new Touch(0, p, TouchPhase.Ended));
		Step();
		Input.SetTouches();
	}

	void Drag(string[] words)
	{
		if (words.Length < 4)
		{
			throw new FormatException();
		}
		float dx = Number(words, 1);
		float dy = Number(words, 2);
		string name = string.Join(" ", words, 3, words.Length - 3);
		Vector2 p;
		if (!ScreenPointOf(name, out p))
		{
			return;
		}
		Input.SetTouches(new Touch(0, p, TouchPhase.Began));
		Step();
		Vector2 q = p;
		for (int i = 1; i <= MoveFrames; i++)
		{
			q = p + new Vector2(dx, dy) * ((float)i / MoveFrames);
			Input.SetTouches(new Touch(0, q, TouchPhase.Moved));
			Step();
		}
		Input.SetTouches(new Touch(0, q, TouchPhase.Ended));
		Step();
		Input.SetTouches();
	}

	/// <summary>Two fingers on a level line, PinchStart apart: either side of the screen centre, or
	/// the first on the named object. The second comes down a frame after the first.</summary>
	void Pinch(float d, string name)
	{
		Resolution r = Screen.currentResolution;
		Vector2 a = new Vector2(r.width / 2.0f - Math.Max(PinchStart, -d + PinchStart / 5) / 2, r.height / 2.0f);
		if (name.Length > 0 && !ScreenPointOf(name, out a))
		{
			return;
		}
		// Fingers that close in start far enough apart not to cross.
		float start = Math.Max(PinchStart, -d + PinchStart / 5);
		Vector2 b = a + new Vector2(start, 0);
		Input.SetTouches(new Touch(0, a, TouchPhase.Began));
		Step();
		Input.SetTouches(new Touch(0, a, TouchPhase.Stationary), new Touch(1, b, TouchPhase.Began));
		Step();
		Vector2 a2 = a;
		Vector2 b2 = b;
		for (int i = 1; i <= MoveFrames; i++)
		{
			float half = d / 2 * i / MoveFrames;
			a2 = a - new Vector2(half, 0);
			b2 = b + new Vector2(half, 0);
			Input.SetTouches(new Touch(0, a2, TouchPhase.Moved), new Touch(1, b2, TouchPhase.Moved));
			Step();
		}
		Input.SetTouches(new Touch(0, a2, TouchPhase.Ended), new Touch(1, b2, TouchPhase.Ended));
		Step();
		Input.SetTouches();
	}

	/// <summary>An object of the scene by name, active or not; "parent/child" names a child of the
	/// first object called parent (for names used more than once, such as the score digits).</summary>
	static GameObject Find(string name)
	{
		GameObject go = Engine.FindAny(name);
		int slash = name.IndexOf('/');
		if (go == null && slash > 0)
		{
			GameObject parent = Engine.FindAny(name.Substring(0, slash));
			Transform child = parent == null ? null : parent.transform.Find(name.Substring(slash + 1));
			go = child == null ? null : child.gameObject;
		}
		if (go == null)
		{
			Print("no object named " + name);
		}
		return go;
	}

	/// <summary>The named object's point on the screen, through an active camera that sees it
	/// (Camera.main first). Prints a short error when there is none.</summary>
	static bool ScreenPointOf(string name, out Vector2 point)
	{
		point = new Vector2(0, 0);
		GameObject go = Find(name);
		if (go == null)
		{
			return false;
		}
		if (!go.active)
		{
			Print(name + " is not active");
			return false;
		}
		Resolution r = Screen.currentResolution;
		foreach (Camera cam in Cameras())
		{
			if ((cam.cullingMask & (1 << go.layer)) == 0)
			{
				continue;
			}
			Vector3 sp = cam.WorldToScreenPoint(go.transform.position);
			if (sp.z > 0 && sp.x >= 0 && sp.x <= r.width && sp.y >= 0 && sp.y <= r.height)
			{
				point = new Vector2(sp.x, sp.y);
				return true;
			}
		}
		Print(name + " is not on screen");
		return false;
	}

	static List<Camera> Cameras()
	{
		List<Camera> list = new List<Camera>();
		Camera main = Camera.main;
		if (main != null)
		{
			list.Add(main);
		}
		foreach (GameObject go in Engine.AllObjects)
		{
			Camera cam = go.camera;
			if (cam != null && cam != main && cam.enabled && go.active)
			{
				list.Add(cam);
			}
		}
		return list;
	}

	// ---- readouts ----

	static void Show(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			return;
		}
		StringBuilder sb = new StringBuilder();
		sb.Append(go.name).Append(": active ").Append(go.active ? "yes" : "no");
		sb.Append(", pos ").Append(Format(go.transform.position));
		sb.Append(", rot ").Append(Format(go.transform.eulerAngles));
		sb.Append(", scale ").Append(Format(go.transform.localScale));
		Renderer rend = go.renderer;
		if (rend != null)
		{
			sb.Append(", renderer ").Append(rend.enabled ? "on" : "off");
			if (rend.material != null)
			{
				sb.Append(", colour ").Append(Format(rend.material.color));
			}
		}
		GUIText text = go.guiText;
		if (text != null)
		{
			sb.Append(", text \"").Append(text.text).Append("\"");
		}
		GUITexture tex = go.guiTexture;
		if (tex != null)
		{
			Rect inset = tex.pixelInset;
			sb.Append(", inset (").Append(Format(inset.x)).Append(", ").Append(Format(inset.y)).Append(", ")
				.Append(Format(inset.width)).Append(", ").Append(Format(inset.height)).Append(")");
		}
		AudioSource source = go.audio;
		if (source != null)
		{
			sb.Append(", sound ").Append(source.isPlaying ? "playing" : "stopped");
			sb.Append(" at ").Append(Format(source.time)).Append(" s, pitch ").Append(Format(source.pitch));
			sb.Append(", listener volume ").Append(Format(AudioListener.volume));
		}
		Camera cam = go.camera;
		if (cam != null)
		{
			sb.Append(", size ").Append(Format(cam.orthographicSize));
			sb.Append(", culling mask ").Append(cam.cullingMask == -1 ? "all" : "0x" + cam.cullingMask.ToString("x"));
		}
		Collider col = go.collider;
		if (col is SphereCollider)
		{
			sb.Append(", radius ").Append(Format(((SphereCollider)col).radius));
		}
		if (col != null)
		{
			sb.Append(col.isTrigger ? ", trigger" : ", solid");
		}
		Rigidbody body = go.rigidbody;
		if (body != null)
		{
			sb.Append(", velocity ").Append(Format(body.velocity));
		}
		Print(sb.ToString());

		foreach (Type t in GameScripts())
		{
			Component c = go.GetComponent(t);
			if (c == null || c.GetType() != t)
			{
				continue;
			}
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				Print("  " + t.Name + "." + f.Name + " = " + Value(f.GetValue(c)));
			}
		}
	}

	static List<Type> scripts;

	/// <summary>The component classes of the game's assembly, by name.</summary>
	static List<Type> GameScripts()
	{
		if (scripts == null)
		{
			scripts = new List<Type>();
			foreach (Type t in gameAssembly.GetTypes())
			{
				if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
				{
					scripts.Add(t);
				}
			}
			scripts.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
		}
		return scripts;
	}

	static void Prefs()
	{
		string path = PlayerPrefs.path;
		if (path == null || !File.Exists(path))
		{
			Print("prefs: none");
			return;
		}
		// The stand-in's file: key, type and value, tab-separated, a line each.
		foreach (string l in File.ReadAllLines(path))
		{
			string[] parts = l.Split('\t');
			if (parts.Length == 3)
			{
				Print("pref " + parts[0] + " = " + parts[2]);
			}
		}
	}

	static string Value(object v)
	{
		if (v == null)
		{
			return "null";
		}
		if (v is UnityEngine.Object)
		{
			UnityEngine.Object o = (UnityEngine.Object)v;
			return o == null ? "null" : o.name;
		}
		if (v is string)
		{
			return "\"" + v + "\"";
		}
		if (v is float)
		{
			return Format((float)v);
		}
		if (v is Vector3)
		{
			return Format((Vector3)v);
		}
		if (v is Color)
		{
			return Format((Color)v);
		}
		if (v is Quaternion)
		{
			Quaternion q = (Quaternion)v;
			return "(" + Format(q.x) + ", " + Format(q.y) + ", " + Format(q.z) + ", " + Format(q.w) + ")";
		}
		if (v is bool)
		{
			return (bool)v ? "true" : "false";
		}
		if (v is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)v)
			{
				items.Add(Value(item));
			}
			return "[" + string.Join(", ", items) + "]";
		}
		return Convert.ToString(v, inv);
	}

	static string Format(float f)
	{
		// Adding 0 turns a negative zero into zero.
		return (Math.Round(f, 3) + 0.0).ToString("0.###", inv);
	}

	static string Format(Vector3 v)
	{
		return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
	}

	static string Format(Color c)
	{
		return "(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
	}
}

// The scenes of the game, built in code as Unity would load them from the scene files: every object,
// name, tag, layer, component and child that the game's scripts look up, and the prefabs that their
// public fields name, filled in as the inspector would. Art is placeholder (a plain material, a
// sound clip with a length). No game rule lives here.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Layer of the HUD buttons: chasecam raycasts with the mask 1 &lt;&lt; 8.</summary>
	public const int HudLayer = 8;

	public static void Register()
	{
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("Main", BuildMain);
		Engine.RegisterScene("Interim", BuildInterim);
		// The managers' prefabs, as their instance getters load them where no scene holds one.
		Engine.RegisterResource("GameManager", GameManagerPrefab);
		Engine.RegisterResource("AudioManager", AudioManagerPrefab);
		for (int box = 1; box <= 4; box++)
		{
			for (int n = 1; n <= 10; n++)
			{
				string name = "Level" + box + "_" + n;
				Engine.RegisterScene(name, () => BuildLevel(name));
			}
		}
	}

	// ---- small helpers: plain objects as an editor would make them ----

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
		}
		else
		{
			go.transform.position = new Vector3(x, y, z);
		}
		return go;
	}

	static GameObject Make(string name, GameObject parent)
	{
		return Make(name, parent, 0, 0, 0);
	}

	static void Scale(GameObject go, float s)
	{
		go.transform.localScale = new Vector3(s, s, 1);
	}

	/// <summary>A placeholder picture: a renderer with its own material.</summary>
	static GameObject Pic(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Make(name, parent, x, y, z);
		AddRenderer(go);
		return go;
	}

	static Renderer AddRenderer(GameObject go)
	{
		Renderer r = go.AddComponent<Renderer>();
		r.material = new Material();
		return r;
	}

	static SphereCollider Sphere(GameObject go, float radius, bool trigger)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	static Rigidbody Body(GameObject go)
	{
		Rigidbody rb = go.AddComponent<Rigidbody>();
		return rb;
	}

	/// <summary>A HUD button: layer 8 with a collider; tagged "bubble" when it has a release handler,
	/// since chasecam sends OnMouseUp2 only to those.</summary>
	static GameObject Button(string name, GameObject parent, float x, float y, float z, float radius, bool bubble)
	{
		GameObject go = Make(name, parent, x, y, z);
		go.layer = HudLayer;
		if (bubble)
		{
			go.tag = "bubble";
		}
		Sphere(go, radius, false);
		return go;
	}

	/// <summary>A sound: an AudioSource with a clip of the given length.</summary>
	static GameObject Sound(string name, GameObject parent, float length, bool loop)
	{
		GameObject go = Make(name, parent);
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip(name, length);
		source.loop = loop;
		return go;
	}

	static Camera MakeCamera(GameObject go, float size)
	{
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = size;
		return cam;
	}

	/// <summary>A prefab holding only a picture (bursts, pops, effects).</summary>
	static GameObject PicPrefab(string name)
	{
		GameObject go = Engine.Prefab(name);
		AddRenderer(go);
		return go;
	}
}

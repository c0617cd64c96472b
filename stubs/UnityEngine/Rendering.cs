// Stand-in for the Unity engine: what is drawn - Renderer, Material, Texture, MeshFilter/Mesh, GUIText and GUITexture (state only, nothing is drawn).
using System;

namespace UnityEngine {

public class Texture : Object { }

public class Material : Object {
	public Color color = Color.white;
	public Texture mainTexture;

	public Material() { }

	public Material(Material source) {
		name = source.name;
		color = source.color;
		mainTexture = source.mainTexture;
	}
}

public class Renderer : Component {
	bool m_enabled = true;
	Material m_material;
	[NonSerialized] bool m_instanced;
	[NonSerialized] internal bool visible;

	public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

	// Shared with every renderer (and copy) that uses it.
	public Material sharedMaterial { get { return m_material; } set { m_material = value; m_instanced = false; } }

	// This renderer's own copy, made from the shared material on first use.
	public Material material {
		get {
			if (!m_instanced) {
				Material m = m_material == null ? new Material() : new Material(m_material);
				if (m_material != null) m.name = m_material.name + " (Instance)";
				m_material = m;
				m_instanced = true;
			}
			return m_material;
		}
		set { m_material = value; m_instanced = true; }
	}
}

public class Mesh : Object {
	Vector2[] m_uv = new Vector2[0];

	// Copies in and out, as in the engine.
	public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
}

public class MeshFilter : Component {
	Mesh m_mesh;
	[NonSerialized] bool m_instanced;

	// This filter's own copy, made from the shared mesh on first use.
	public Mesh mesh {
		get {
			if (!m_instanced) {
				Mesh m = new Mesh();
				if (m_mesh != null) { m.name = m_mesh.name + " Instance"; m.uv = m_mesh.uv; }
				m_mesh = m;
				m_instanced = true;
			}
			return m_mesh;
		}
		set { m_mesh = value; m_instanced = true; }
	}
}

public class GUIElement : Behaviour { }

public class GUIText : GUIElement {
	public string text = "";
}

public class GUITexture : GUIElement {
	public Texture texture;
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Rect pixelInset;
}

}

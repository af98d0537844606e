// Stand-in for Unity rendering: renderers, meshes, materials, textures, particles, GUI and GL hold what is set and draw nothing;
// GUI controls answer the presses the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled { get; set; } = true;
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		/// <summary>
		/// Creates a blank material named after the renderer, unlike Unity, which returns a copy of
		/// the shared material.
		/// </summary>
		public Material material { get { return m_Material ?? (m_Material = new Material { name = name }); } set { m_Material = value; } }
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SkinnedMeshRenderer : Renderer { }

	public sealed class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;
		public void SetVertexCount(int count) { System.Array.Resize(ref m_Positions, count); }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		/// <summary>
		/// Ignores both widths, unlike Unity, which sets the line's start and end width.
		/// </summary>
		public void SetWidth(float start, float end) { }
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public void Clear() { vertices = new Vector3[0]; colors = new Color[0]; triangles = new int[0]; uv = new Vector2[0]; }
		/// <summary>
		/// Both recalculations do nothing here, unlike Unity, which rebuilds the mesh's normals and
		/// bounds from its vertices.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public sealed class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public bool SetPass(int pass) { return true; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels;

		internal Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			m_Pixels = new Color[width * height];
		}

		public TextureFormat format { get; private set; }
		public bool Resize(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; return true; }
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != m_Pixels.Length) throw new System.ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the texture");
			m_Pixels = (Color[])colors.Clone();
		}
		public void Apply(bool updateMipmaps) { }
	}

	public sealed class ParticleEmitter : Component
	{
		public void Simulate(float deltaTime) { }
	}

	public sealed class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
	}

	public sealed class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public static class GUI
	{
		// Labels the host pressed for this GUI pass (Host.PressGUI); each press is taken by the first control holding it.
		internal static readonly List<string> s_Pressed = new List<string>();

		public static Color color { get; set; } = Color.white;
		public static bool Button(Rect position, string text) { return s_Pressed.Remove(text); }
		/// <summary>
		/// Always false, unlike Unity, which returns true when the button is clicked.
		/// </summary>
		public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
		public static void Label(Rect position, string text) { }
		public static bool Toggle(Rect position, bool value, string text) { return s_Pressed.Remove(text) ? !value : value; }

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			for (int i = 0; i < texts.Length; i++)
				if (s_Pressed.Remove(texts[i])) return i;
			return selected;
		}

		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>
		/// Returns the value unchanged, unlike Unity, where dragging the slider moves the value
		/// between leftValue and rightValue.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
	}

	public static class GL
	{
		public const int LINES = 1;
		public static void Begin(int mode) { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { }
		public static void End() { }
	}
}

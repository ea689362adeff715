// Stands in for Unity: cameras, renderers, meshes, audio, particles, the legacy GUI and UI.Text, as plain holders
// that keep what the code writes so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { internal get; set; }

		public Camera() { fieldOfView = 60f; }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Loop.Objects())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy && go.tag == "MainCamera")
						return c;
				}
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		Material shown;

		public bool enabled { internal get; set; }
		/// <summary>
		/// This returns the shared material itself. Unity's Renderer.material instead gives this
		/// renderer its own copy, so SetColor on the result here changes the Material object
		/// wherever else it is used.
		/// </summary>
		public Material material { get { return shown; } }
		public Material sharedMaterial
		{
			internal get { return shown; }
			set { shown = value; }
		}

		public Renderer() { enabled = true; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		internal Material(string name) { this.name = name; }

		public Color color { get { return GetColor("_Color"); } }

		public void SetColor(string name, Color value) { colors[name] = value; }

		internal Color GetColor(string name)
		{
			Color value;
			return colors.TryGetValue(name, out value) ? value : Color.white;
		}
	}

	public class MeshFilter : Component
	{
		/// <summary>
		/// This returns the held mesh as it is. Unity's MeshFilter.mesh first copies a shared mesh
		/// for this filter, so edits made through it here reach any other holder of the same Mesh.
		/// </summary>
		public Mesh mesh { get; internal set; }
	}

	public class Mesh : Object
	{
		Vector3[] normalList = new Vector3[0];
		internal List<int[]> subMeshes = new List<int[]>();

		// Copies in and out, as in Unity.
		public Vector3[] normals
		{
			get { return (Vector3[])normalList.Clone(); }
			set { normalList = (Vector3[])value.Clone(); }
		}

		public int subMeshCount { get { return subMeshes.Count; } }

		public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }

		public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = (int[])triangles.Clone(); }
	}

	public class AudioSource : Behaviour
	{
		internal bool isPlaying;
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();

		public float pitch { internal get; set; }

		public AudioSource() { pitch = 1f; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static float volume { internal get; set; } = 1f;
	}

	public class ParticleEmitter : Component
	{
		public bool emit { internal get; set; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate { internal get; set; }
		public bool enableEmission { internal get; set; }
	}

	// HitTest checks a point against the screen rectangle that the host gives the texture.
	public class GUITexture : Behaviour
	{
		internal Rect screenRect;

		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public class GUIText : Behaviour { }

	public enum TextAnchor
	{
		UpperLeft = 0
	}

	public class GUIStyleState
	{
		public Color textColor { internal get; set; }
	}

	public class GUIStyle
	{
		public TextAnchor alignment { internal get; set; }
		public int fontSize { internal get; set; }
		public GUIStyleState normal { get; private set; }

		public GUIStyle() { normal = new GUIStyleState(); }
	}

	// The labels drawn in this frame's OnGUI.
	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { internal get; set; }
		public Color color { internal get; set; }
	}
}

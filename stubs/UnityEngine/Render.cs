// Stand-in for Unity's rendering, audio and IMGUI: nothing is drawn or heard; each part holds its data, counts its plays or records its controls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class TrailRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		/// <summary>
		/// Empty in this stub, so normals and bounds stay as last assigned; Unity would recompute
		/// them from the mesh's vertices and triangles.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
		public Vector3 localVelocity, rndVelocity;
	}

	public class Terrain : Behaviour
	{
		public float detailObjectDistance, treeDistance, basemapDistance, heightmapPixelError;
		public int heightmapMaximumLOD;
		public bool useLightmap;
		public static Terrain activeTerrain { get { return (Terrain)Object.FindObjectsOfType(typeof(Terrain)).LastOrDefault(); } }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool isOrthoGraphic;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return go ? go.camera : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3((local.x / local.z / tan / aspect + 1) / 2 * Screen.width, (local.y / local.z / tan + 1) / 2 * Screen.height, local.z);
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public int plays;
		public void Play() { isPlaying = true; plays++; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Counts a play but leaves isPlaying unset and ignores the passed clip; Unity would play
		/// that clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { plays++; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle GetStyle(string styleName) { return customStyles.FirstOrDefault(s => s.name == styleName) ?? new GUIStyle { name = styleName }; }
	}

	public enum EventType { Repaint }

	// OnGUI is called once a frame here, as the frame's repaint.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();

		public static bool Button(Rect position, string text) { return Player.Control("button", text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Player.Control("button", text, style == null ? null : style.name); }
		public static bool Button(Rect position, string text, string style) { return Player.Control("button", text, style); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Player.Control("window", text, null);
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Player.Control("button", text, null); }
		public static bool Toggle(bool value, string text) { return Player.Control(value ? "toggle on" : "toggle off", text, null) ? !value : value; }
		public static void Label(string text) { Player.Control("label", text, null); }
		/// <summary>
		/// Space and the Begin/End pair do nothing here, so no positions are computed; Unity would
		/// offset and group the following controls.
		/// </summary>
		public static void Space(float pixels) { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}

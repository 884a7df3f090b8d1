// Stands in for the Unity engine (part: Camera, the components and assets that only keep state (audio, animation, renderers,
// text, GUITexture), Resources and the Social UI).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public const float PixelsPerUnit = 64f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;

		public static Camera main
		{
			get
			{
				foreach (Camera c in EngineLoop.cameras)
					if (!c.destroyed && c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}

		// An orthographic camera shows the one plain 2D screen that the host lays the 2D scenes out on, whichever object
		// holds it: screen (sx,sy) <-> world ((sx-640)/64, (sy-360)/64), seen from z -500.
		// A perspective camera projects from its own position and rotation with its vertical field of view, as Unity's does.
		static float WX(float sx) => (sx - Screen.width / 2f) / PixelsPerUnit;
		static float WY(float sy) => (sy - Screen.height / 2f) / PixelsPerUnit;
		// a perspective camera's view at depth 1: world units per pixel
		float PerPixel => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / (Screen.height / 2f);
		// where a screen point lies, in the camera's own axes, at depth 1
		Vector3 View(Vector3 screen) => new Vector3((screen.x - Screen.width / 2f) * PerPixel, (screen.y - Screen.height / 2f) * PerPixel, 1f);
		public Ray ScreenPointToRay(Vector3 position)
		{
			if (orthographic) return new Ray(new Vector3(WX(position.x), WY(position.y), -500f), Vector3.forward);
			Vector3 view = View(position);
			return new Ray(transform.position + transform.rotation * (view * nearClipPlane), transform.rotation * view);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			if (orthographic) return new Vector3(WX(position.x), WY(position.y), position.z);
			return transform.position + transform.rotation * (View(position) * position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			if (orthographic) return StandInScreenPoint(position);
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = PerPixel * local.z;
			return new Vector3(Screen.width / 2f + local.x / t, Screen.height / 2f + local.y / t, local.z);
		}
		// The plain 2D screen's point of a world point (for the host, which taps objects where the UI cameras see them).
		public static Vector3 StandInScreenPoint(Vector3 position) => new Vector3(Screen.width / 2f + PixelsPerUnit * position.x, Screen.height / 2f + PixelsPerUnit * position.y, position.z);
		public Vector3 WorldToViewportPoint(Vector3 position) { Vector3 s = WorldToScreenPoint(position); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		// Nothing is heard, so a clip plays until stopped.
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		string Short => state != null && state.StartsWith("Base Layer.") ? state.Substring(11) : state;
		// true for the state last set by CrossFade/Play, by its short name or its "Base Layer." path
		public bool IsName(string name) => state != null && (name == Short || name == "Base Layer." + Short);
		public int nameHash => Animator.StringToHash(state ?? "");
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public void CrossFade(string stateName, float transitionDuration) => state = stateName;
		public void Play(string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
		// Unity hashes names with CRC32
		internal static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		// nothing is animated
		public void CrossFade(string animation, float fadeLength) { }
	}

	public class ParticleSystem : Component
	{
		// nothing is drawn
		public float startSize { get; set; } = 1f;
		public void Play() { }
		public void Stop() { }
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureOffset { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material mat;
		public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		// nothing is drawn
		public void SetWidth(float start, float end) { }
	}

	public class Light : Behaviour { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		// pixelInset placed at the object's position, which is in viewport units (0..1 across the screen)
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position; Rect r = pixelInset;
			return new Rect(r.x + p.x * Screen.width, r.y + p.y * Screen.height, r.width, r.height);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset() { text = ""; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static void Reset() { loaded.Clear(); }
		static string Dir => Path.Combine(AppContext.BaseDirectory, "Resources");

		// A TextAsset from Resources/path.xml|.txt, or for Resources/path.prefab a blank object (not in the scene) named after the file.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object o) && o) return o;
			string basePath = Path.Combine(Dir, path);
			foreach (string ext in new[] { ".xml", ".txt" })
				if (File.Exists(basePath + ext))
					return loaded[path] = new TextAsset(File.ReadAllText(basePath + ext)) { name = Path.GetFileName(path) };
			if (!File.Exists(basePath + ".prefab")) return null;
			EngineLoop.buildingAsset = true;
			try { return loaded[path] = new GameObject(Path.GetFileName(path)); }
			finally { EngineLoop.buildingAsset = false; }
		}
	}

	// Game-service UI (achievements, leaderboards): nothing is shown; the call is logged.
	public static class Social
	{
		public static void ShowAchievementsUI() => Debug.Log("Social.ShowAchievementsUI");
		public static void ShowLeaderboardUI() => Debug.Log("Social.ShowLeaderboardUI");
	}
}

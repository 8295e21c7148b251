// Stands in for Unity's value types and static services: vectors, colours, Mathf, Random, Time, Input,
// Application, PlayerPrefs (kept in a file), Physics raycasts and the camera's screen mapping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}

		// Spherical interpolation of direction, linear of length.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float la = a.magnitude, lb = b.magnitude;
			if (la < 1e-6f || lb < 1e-6f) return Lerp(a, b, t);
			Vector3 na = a * (1f / la), nb = b * (1f / lb);
			double dot = Math.Max(-1.0, Math.Min(1.0, na.x * nb.x + na.y * nb.y + na.z * nb.z));
			double theta = Math.Acos(dot);
			if (theta < 1e-5) return Lerp(a, b, t);
			float wa = (float)(Math.Sin((1 - t) * theta) / Math.Sin(theta)), wb = (float)(Math.Sin(t * theta) / Math.Sin(theta));
			return (na * wa + nb * wb) * (la + (lb - la) * t);
		}

		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public override string ToString() { return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")"; }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
	}

	public static class Random
	{
		/// <summary>
		/// The generator starts from a fixed seed of 1, so every run draws the same sequence unless
		/// InitState is called, unlike Unity, which seeds differently on each run.
		/// </summary>
		static System.Random generator = new System.Random(1);

		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// The maximum is never returned here because NextDouble stays below 1, unlike Unity's
		/// float Range, which includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return EngineLoop.FrameStep * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, WSAPlayerX86, WSAPlayerX64, Android }

	public static class Application
	{
		/// <summary>
		/// Always reports WindowsPlayer in this stub, unlike Unity, which reports the platform
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static int targetFrameRate = -1;

		public static void Quit()
		{
			EngineLoop.QuitRequested = true;
			EngineLoop.Report("application quit");
		}

		public static void OpenURL(string url)
		{
			// Nothing is opened in this stub; the address only goes to the host's report, unlike
			// Unity, which hands it to the system.
			EngineLoop.Report("open url: " + url);
		}
	}

	public enum KeyCode { None, A, D, E, Q, S, W, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		internal static bool mouseWentDown, mouseWentUp, mouseHeld;

		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Always zero in this stub, unlike Unity, which reads the device's accelerometer where
		/// there is one.
		/// </summary>
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, 0f); } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>Set by the host: a key goes down or up before the next frame.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed) held.Remove(key);
		}

		/// <summary>Set by the host: the mouse button at a screen point (screen and world share units here).</summary>
		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			if (pressed && !mouseHeld) mouseWentDown = true;
			if (!pressed && mouseHeld) mouseWentUp = true;
			mouseHeld = pressed;
		}

		/// <summary>Set by the host: one finger down at a point, moved, or lifted.</summary>
		public static void SetTouch(Vector2 position, bool pressed)
		{
			if (pressed && touchList.Count == 0) touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
			else if (touchList.Count > 0)
			{
				Touch t = touchList[0];
				t.phase = pressed ? (t.position.x != position.x || t.position.y != position.y ? TouchPhase.Moved : t.phase) : TouchPhase.Ended;
				t.position = position;
				touchList[0] = t;
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			mouseWentDown = mouseWentUp = false;
			for (int i = touchList.Count - 1; i >= 0; i--)
			{
				Touch t = touchList[i];
				if (t.phase == TouchPhase.Ended) { touchList.RemoveAt(i); continue; }
				t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}

		internal static void Clear()
		{
			held.Clear();
			down.Clear();
			touchList.Clear();
			mouseWentDown = mouseWentUp = mouseHeld = false;
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string path = "DreamLife.prefs";
		static bool dirty;

		/// <summary>The file that keeps the prefs; the host names it.</summary>
		public static string FilePath
		{
			get { return path; }
			set { path = value; store = null; }
		}

		static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Data.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key); }

		public static void SetInt(string key, int value) { Data.Ints[key] = value; dirty = true; }
		public static void SetFloat(string key, float value) { Data.Floats[key] = value; dirty = true; }
		public static void SetString(string key, string value) { Data.Strings[key] = value; dirty = true; }

		public static void DeleteAll()
		{
			store = new Store();
			dirty = true;
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(path, JsonSerializer.Serialize(Data));
			dirty = false;
		}

		internal static void Flush()
		{
			if (dirty) Save();
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			Component c = EngineLoop.HitTest(ray.origin, true);
			// The hit point keeps the ray origin's x and y and takes the hit object's z, unlike
			// Unity, which gives the point where the ray meets the collider.
			hit = c == null ? new RaycastHit() : new RaycastHit { point = new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z), transform = c.transform };
			return c != null;
		}
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;

		public static Camera main
		{
			get { return EngineLoop.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// The host lays the screen out in world units: a screen point is the world point under it.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		/// <summary>
		/// The ray starts at a fixed depth of -1000 and points along +z whatever the camera's
		/// position or aspect, unlike Unity, which builds it from the camera's transform and
		/// projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000f), Vector3.forward); }
	}
}

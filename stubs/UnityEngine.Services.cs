// Stand-in for the Unity engine's services (Time, Input, Application, Screen, Resources,
// PlayerPrefs, Debug, Physics2D) and its device and renderer components, written for this port.
// Audio, vibration, movies, rendering, particles, Animator and WWW are plain state holders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for Unity's runtime services with state the host drives: time, input, scene loads
	/// and quitting change only when called, while audio, rigidbodies, particles and the network
	/// hold state without producing sound, motion or downloads.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Follows the host-fed unscaled clock rather than the wall clock as in Unity, so it stands
		/// still between Advance calls.
		/// </summary>
		public static float realtimeSinceStartup => unscaledTime;
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt; deltaTime = dt * timeScale;
			unscaledTime += dt; time += deltaTime;
		}
		internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = time = unscaledTime = 0; }
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, Menu }

	/// <summary>Keys and one pointer, set by the host between frames; Down and Up last one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool held, down, up;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
		public static bool GetMouseButton(int b) => b == 0 && held;
		public static bool GetMouseButtonDown(int b) => b == 0 && down;
		public static bool GetMouseButtonUp(int b) => b == 0 && up;

		public static void PressKey(KeyCode k) => keysDown.Add(k);
		public static void PointerDown(Vector3 p) { mousePosition = p; held = down = true; }
		public static void PointerMove(Vector3 p) => mousePosition = p;
		public static void PointerUp(Vector3 p) { mousePosition = p; held = false; up = true; }
		internal static void EndFrame() { keysDown.Clear(); down = up = false; }
		internal static void Reset() { EndFrame(); held = false; mousePosition = Vector3.zero; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName => Engine.LoadedScene;
		/// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
		public static void LoadLevel(string name) => Engine.RequestScene(name);
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Engine.Message(b, "OnApplicationQuit");
			Engine.QuitRequested = true;
		}
		/// <summary>
		/// Fixed at NotReachable, whereas Unity reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain writable fields with fixed defaults, unlike Unity's read-only properties that
		/// report the display size.
		/// </summary>
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	/// <summary>Assets registered by path; prefabs are builders that Instantiate runs.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { asset.name ??= Path.GetFileName(path); assets[path] = asset; }
		public static void RegisterPrefab(string path, Action<GameObject> build) => assets[path] = new GameObject(Path.GetFileName(path), build);
		public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
		public static void UnloadUnusedAssets() { }
		internal static void Clear() => assets.Clear();
	}

	/// <summary>Kept in a text file (PLAYERPREFS_FILE, or one under the user's local data folder) so a restart keeps them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LegendaryStickmanWarrior", "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('=');
						if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
					}
				return values;
			}
		}
		internal static void Reload() => values = null;
		static void Set(string key, string v)
		{
			Values[key] = v;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int d = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var r) ? r : d;
		public static float GetFloat(string key, float d = 0) =>
			Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : d;
		public static string GetString(string key, string d = "") => Values.TryGetValue(key, out var v) ? v : d;
		public static void SetInt(string key, int v) => Set(key, v.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float v) => Set(key, v.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string v) => Set(key, v);
		public static void DeleteAll() { Values.Clear(); if (File.Exists(FilePath)) File.Delete(FilePath); }
		/// <summary>
		/// Empty because every Set already rewrote the whole file; Unity instead writes on Save or
		/// at quit.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static TextWriter Output = Console.Out;
		public static int ErrorCount;
		public static void Log(object m) => Output.WriteLine(m);
		public static void LogWarning(object m) => Output.WriteLine("Warning: " + m);
		public static void LogError(object m) { ErrorCount++; Output.WriteLine("Error: " + m); }
		public static void LogException(Exception e) { ErrorCount++; Output.WriteLine("Exception: " + e); }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		/// <summary>World box from the object's position, the offset and size, scaled.</summary>
		internal virtual (Vector2 min, Vector2 max) Box => (transform.position, transform.position);
		public bool OverlapPoint(Vector2 p) { var (min, max) = Box; return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		/// <summary>
		/// Ignores rotation: the box stays axis-aligned, whereas Unity's BoxCollider2D turns with
		/// its transform.
		/// </summary>
		internal override (Vector2 min, Vector2 max) Box
		{
			get
			{
				Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, offset);
				float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
				return (new Vector2(c.x - hx, c.y - hy), new Vector2(c.x + hx, c.y + hy));
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform => collider?.transform;
		public static implicit operator bool(RaycastHit2D h) => h.collider != null;
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> Live() => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled);
		public static Collider2D OverlapPoint(Vector2 p) => Live().FirstOrDefault(c => c.OverlapPoint(p));
		public static Collider2D[] OverlapPointAll(Vector2 p) => Live().Where(c => c.OverlapPoint(p)).ToArray();

		/// <summary>Every enabled collider the segment crosses, nearest first (slab test on the box).</summary>
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			var hits = new List<RaycastHit2D>();
			Vector2 d = end - start;
			foreach (var c in Live())
			{
				var (min, max) = c.Box;
				float t0 = 0, t1 = 1;
				if (!Clip(start.x, d.x, min.x, max.x, ref t0, ref t1) || !Clip(start.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
				hits.Add(new RaycastHit2D { collider = c, point = start + d * t0, distance = d.magnitude * t0 });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		static bool Clip(float p, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-6f) return p >= min && p <= max;
			float a = (min - p) / d, b = (max - p) / d;
			if (a > b) (a, b) = (b, a);
			t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1, mass = 1;
		public Vector2 velocity;
		/// <summary>
		/// Nothing integrates velocity or gravity; the force goes straight into velocity as an
		/// impulse, unlike Unity's default ForceMode2D.Force.
		/// </summary>
		public void AddForce(Vector2 force) => velocity += force * (1 / mass);
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		/// <summary>
		/// Stays true until Pause or Stop; Unity clears it when a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot;
		public void Play() => isPlaying = clip != null;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c, float volumeScale = 1) => lastOneShot = c;
	}

	public class AudioListener : Behaviour { }

	public class Camera : Behaviour
	{
		public float depth, orthographicSize = 400;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
		/// <summary>The host gives pointer positions in world units, so the screen is the world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}

	/// <summary>
	/// Never returns null; Unity returns null for an unknown shader name.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string n, float v) => floats[n] = v;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material(Shader.Find("Sprites/Default"));
		public bool isVisible => gameObject.activeInHierarchy && enabled;
	}
	public class MeshRenderer : Renderer { }

	/// <summary>Alive for its duration from the time it was enabled or played.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float startedAt;
		void OnEnable() => startedAt = Time.time;
		public void Play() => startedAt = Time.time;
		/// <summary>
		/// withChildren is ignored and no particles are counted; Unity checks for live particles.
		/// </summary>
		public bool IsAlive(bool withChildren = true) => Time.time - startedAt < duration;
	}

	public class Animator : Behaviour { }

	/// <summary>There is no network: an http URL answers an error.</summary>
	public class WWW
	{
		public string url, error;
		public Texture2D texture;
		public bool isDone = true;
		/// <summary>
		/// Every URL, http or not, gets this error and isDone starts true; Unity's WWW downloads in
		/// the background.
		/// </summary>
		public WWW(string url) { this.url = url; error = "No network (WWW stand-in): " + url; }
		public void Dispose() { }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	/// <summary>Device services: movies and vibration are only recorded and logged.</summary>
	public static class Handheld
	{
		public static readonly List<string> MoviesPlayed = new List<string>();
		public static int Vibrations;
		public static void PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode c, FullScreenMovieScalingMode s)
		{
			MoviesPlayed.Add(path);
			Debug.Log("Movie played: " + path);
		}
		public static void Vibrate() => Vibrations++;
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in for Unity Ads, the ad service: always ready, showing is only recorded and logged.</summary>
	public static class Advertisement
	{
		public static int Shown;
		public static bool IsReady() => true;
		public static void Show() { Shown++; Debug.Log("Ad shown"); }
	}
}

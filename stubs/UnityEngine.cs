// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour) and its player loop, written for this port. The game's scripts run on it
// unchanged; host/ drives Engine.Frame and builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the game's scripts on a host-driven player loop: each Frame advances time, sends Start
	/// and Update, fires due invokes and coroutines, then performs queued destroys and any
	/// requested scene load. Objects made through Build or LoadScene get Awake only after the whole
	/// tree is set.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the whole root hierarchy even when called on a child; Unity only honours this
			// for root objects.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>Makes an independent copy of a prefab that Resources registered, named "X(Clone)".</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject prefab && prefab.build != null)
				return (T)(Object)Engine.Build(prefab.name + "(Clone)", prefab.build);
			throw new NotSupportedException("Only registered prefabs can be instantiated: " + original?.name);
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Action<GameObject> build;	// set on prefabs that Resources holds
		internal bool keepOnLoad;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = null };
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal GameObject(string name, Action<GameObject> build)
		{
			this.name = name;
			this.build = build;
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			transform.Subtree().Where(t => includeInactive || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components).OfType<T>().ToArray();

		public bool CompareTag(string t) => tag == t;

		/// <summary>Calls the named method (any access, 0 or 1 parameter) on every component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToArray())
			{
				var m = Engine.FindMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				Engine.Call(c, m, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// Matches the name only; Unity also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) =>
			Engine.objects.FirstOrDefault(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal bool awoken;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() is T c) return c;
			return default;
		}
		public bool CompareTag(string t) => gameObject.tag == t;
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation.eulerAngles = value; }
		/// <summary>
		/// This and eulerAngles return the local values, not ones combined with the parents'
		/// rotations as in Unity.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 eulerAngles { get => localRotation.eulerAngles; set => localRotation.eulerAngles = value; }
		/// <summary>
		/// Adds the angles to the stored Euler angles instead of composing rotations as Unity does.
		/// </summary>
		public void Rotate(Vector3 euler) => localRotation.eulerAngles += euler;

		/// <summary>World position from local positions and scales (rotation is kept as state only).</summary>
		public Vector3 position
		{
			get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, d = p - position;
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentT;
			set => SetParent(value, true);
		}
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
		}
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count(c => !c.gameObject.destroyed);
		public int GetChildCount() => childCount;
		public Transform GetChild(int i) => children.Where(c => !c.gameObject.destroyed).ElementAt(i);
		/// <summary>
		/// Direct children by exact name only; Unity's Find also walks slash-separated paths.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n && !c.gameObject.destroyed);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (var c in children.ToList())
				foreach (var t in c.Subtree()) yield return t;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Message(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal Coroutine waitFor;
		internal bool done;
		internal string methodName;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Pending { public string method; public float due, rate; }
		internal readonly List<Pending> invokes = new List<Pending>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		/// <summary>Invokes run on scaled time, also while the object is inactive, until cancelled or destroyed.</summary>
		public void Invoke(string methodName, float time) => invokes.Add(new Pending { method = methodName, due = Time.time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invokes.Add(new Pending { method = methodName, due = Time.time + time, rate = repeatRate });
		public void CancelInvoke() => invokes.Clear();
		public void CancelInvoke(string methodName) => invokes.RemoveAll(p => p.method == methodName);
		public bool IsInvoking(string methodName) => invokes.Any(p => p.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine();
			co.stack.Push(routine);
			coroutines.Add(co);
			Engine.Step(this, co);
			return co;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.FindMethod(GetType(), methodName, null);
			var co = StartCoroutine((IEnumerator)Engine.Call(this, m, null));
			co.methodName = methodName;
			return co;
		}
		public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.methodName == methodName);
		public void StopAllCoroutines() => coroutines.Clear();
	}

	/// <summary>The player loop: lifecycle calls, invokes, coroutines, destroys and scene loads.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static int building;
		static string sceneToLoad;

		public static bool QuitRequested { get; internal set; }
		public static string LoadedScene { get; private set; } = "";
		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();

		/// <summary>Starts a fresh engine: no objects, scenes, resources, time, input or quit request.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList()) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); destroyQueue.Clear(); scenes.Clear(); pendingAwake.Clear();
			building = 0; sceneToLoad = null; QuitRequested = false; LoadedScene = "";
			Time.Reset(); Input.Reset(); Resources.Clear(); PlayerPrefs.Reload();
			Handheld.MoviesPlayed.Clear(); Debug.ErrorCount = 0;
		}

		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		internal static void RequestScene(string name) => sceneToLoad = name;

		/// <summary>Loads a scene at once (the first scene of the game).</summary>
		public static void LoadScene(string name)
		{
			foreach (var g in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.keepOnLoad).ToList())
				DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			LoadedScene = name;
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene not found: " + name); return; }
			building++;
			try { build(); } finally { EndBuild(); }
		}

		/// <summary>Builds an object tree with Awake held back until the whole tree and its fields are set.</summary>
		public static GameObject Build(string name, Action<GameObject> build)
		{
			building++;
			var go = new GameObject(name);
			try { build(go); } finally { EndBuild(); }
			return go;
		}

		static void EndBuild()
		{
			if (--building > 0) return;
			var list = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (var c in list) Wake(c);
		}

		internal static void Added(Component c)
		{
			if (building > 0) pendingAwake.Add(c);
			else Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour)
			{
				Message(c, "Awake");
				if (((Behaviour)c).enabled && !c.destroyed) Message(c, "OnEnable");
			}
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (var t in go.transform.Subtree().ToList())
			{
				if (t != go.transform && !t.gameObject.activeSelf) continue;
				foreach (var c in t.gameObject.components.ToList())
				{
					if (nowActive)
					{
						if (!c.awoken) { if (building == 0) Wake(c); }
						else if (c is Behaviour b && b.enabled) Message(c, "OnEnable");
					}
					else if (c.awoken && c is MonoBehaviour mb)
					{
						mb.coroutines.Clear();
						if (mb.enabled) Message(c, "OnDisable");
					}
				}
			}
		}

		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			destroyQueue.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				if (c.awoken && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy && mb.enabled) Message(c, "OnDisable");
				c.destroyed = true;
				if (c.awoken) Message(c, "OnDestroy");
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			bool active = go.activeInHierarchy;
			foreach (var comp in go.components.ToList())
			{
				if (comp is MonoBehaviour mb && comp.awoken && active && mb.enabled) Message(comp, "OnDisable");
				comp.destroyed = true;
				if (comp.awoken) Message(comp, "OnDestroy");
			}
			go.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
		}

		/// <summary>Runs one frame of dt real seconds.</summary>
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			var behaviours = objects.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours)
				if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; Message(b, "Start"); }
			// Only Start and Update are sent; FixedUpdate and LateUpdate, which Unity calls, never
			// are.
			foreach (var b in behaviours)
				if (!b.destroyed && b.started && b.isActiveAndEnabled) Message(b, "Update");
			foreach (var b in behaviours)
			{
				foreach (var p in b.invokes.ToList())
				{
					if (b.destroyed || !b.invokes.Contains(p) || p.due > Time.time) continue;
					if (p.rate > 0) p.due += p.rate; else b.invokes.Remove(p);
					Call(b, FindMethod(b.GetType(), p.method, null), null, p.method);
				}
				foreach (var co in b.coroutines.ToList())
					if (!b.destroyed && b.coroutines.Contains(co) && (co.waitFor == null || co.waitFor.done) && co.resumeAt <= Time.time)
						Step(b, co);
			}
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.obj);
			}
			objects.RemoveAll(g => g.destroyed);
			Input.EndFrame();
			if (sceneToLoad != null) { var s = sceneToLoad; sceneToLoad = null; LoadScene(s); }
		}

		internal static void Step(MonoBehaviour b, Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
				if (!more) { co.stack.Pop(); continue; }
				switch (top.Current)
				{
					case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
					case Coroutine c: co.waitFor = c; return;
					case IEnumerator inner: co.stack.Push(inner); continue;
					default: co.resumeAt = Time.time + 1e-6f; return;	// null and others: next frame
				}
			}
			co.done = true;
			b.coroutines.Remove(co);
		}

		internal static void Message(Component c, string method)
		{
			var m = FindMethod(c.GetType(), method, null);
			if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
		}

		/// <summary>Finds an instance method of any access in the type or its bases that takes 0 parameters or 1 that fits value.</summary>
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					var ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						|| ps.All(p => p.IsOptional))
						return m;
				}
			}
			return null;
		}

		internal static object Call(object target, MethodInfo m, object value, string nameForError = null)
		{
			if (m == null) { Debug.LogError("Trying to Invoke method " + target.GetType().Name + "." + nameForError + " couldn't be called."); return null; }
			var ps = m.GetParameters();
			var args = ps.Select((p, i) => i == 0 && (value != null || !p.IsOptional) ? value : p.DefaultValue).ToArray();
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
	}
}

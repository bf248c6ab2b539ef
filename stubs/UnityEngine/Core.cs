// Stand-in for the Unity engine's core: objects, components, lifecycle, scenes and the player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		internal bool destroyed;
		/// <summary>
		/// Destroys the object at once, where Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object o) { if (o != null) o.Kill(); }
		internal virtual void Kill() => destroyed = true;
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.persistent = true;
		public static T FindObjectOfType<T>() where T : Object => Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new();
		internal bool persistent;
		bool active = true;
		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "GameObject", params Type[] types) {
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && activeInHierarchy && !Engine.loading) b.Activate(true);
			return c;
		}
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) =>
			!includeInactive && !activeInHierarchy ? default : GetComponents<T>().Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>(includeInactive)).Where(c => c != null)).FirstOrDefault();

		public void SetActive(bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Engine.loading) Activate(value);
		}
		internal void Activate(bool on) {
			foreach (var b in components.OfType<Behaviour>().ToArray()) if (!b.destroyed) b.Activate(on);
			foreach (var c in transform.children.ToArray()) if (c.gameObject.active) c.gameObject.Activate(on);
		}

		/// <summary>
		/// A missing receiver is ignored here, while Unity's default RequireReceiver option logs an
		/// error.
		/// </summary>
		public void SendMessage(string method, object arg = null) {
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) c.Call(method, arg == null ? new object[0] : new[] { arg });
		}

		internal override void Kill() {
			if (destroyed) return;
			foreach (var c in transform.children.ToArray()) c.gameObject.Kill();
			foreach (var c in components.ToArray()) c.Kill();
			transform.parent = null;
			Engine.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object {
		GameObject go;
		/// <summary>
		/// Copies the name once; in Unity a component's name always follows its GameObject's.
		/// </summary>
		public GameObject gameObject { get => go; internal set { go = value; name = value.name; } }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);

		internal void Call(string method, params object[] args) {
			for (var t = GetType(); t != null; t = t.BaseType) {
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				if (m == null) continue;
				try { m.Invoke(this, args); }
				catch (TargetInvocationException e) when (!Engine.throwExceptions) { Console.WriteLine(e.InnerException); }
				return;
			}
		}

		internal override void Kill() {
			if (destroyed) return;
			if (this is Behaviour b && b.awoke) {
				if (b.enabled && gameObject.activeInHierarchy) Call("OnDisable");
				Call("OnDestroy");
			}
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool awoke, started;
		public bool enabled {
			get => on;
			set { if (on == value) return; on = value; if (awoke && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable"); }
		}
		public bool isActiveAndEnabled => on && awoke && gameObject.activeInHierarchy;
		internal void Activate(bool active) {
			if (active && !awoke) { awoke = true; Call("Awake"); if (destroyed) return; }
			if (on) Call(active ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour { }

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new();
		Transform up;
		public Transform parent { get => up; set => SetParent(value); }
		/// <summary>
		/// Keeps the local position, so the world position moves; Unity's SetParent keeps the world
		/// position by default.
		/// </summary>
		public void SetParent(Transform p) { up?.children.Remove(this); up = p; p?.children.Add(this); }
		public Transform root => up == null ? this : up.root;
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		/// <summary>
		/// Adds parent positions only and ignores the parent rotation and scale that Unity applies;
		/// eulerAngles below likewise sums angles instead of composing rotations.
		/// </summary>
		public Vector3 position { get => up == null ? localPosition : up.position + localPosition; set => localPosition = up == null ? value : value - up.position; }
		public Vector3 eulerAngles => up == null ? localEulerAngles : up.eulerAngles + localEulerAngles;
		public Quaternion rotation => Quaternion.Euler(eulerAngles);
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

	public static class Engine {
		internal static readonly List<GameObject> objects = new();
		internal static bool loading;
		internal static readonly HashSet<KeyCode> keys = new();
		internal static readonly HashSet<int> mouse = new();
		internal static string button;
		internal static string pendingScene;
		public static bool throwExceptions;
		public const float FrameTime = 1f / 60;
		public static IEnumerable<GameObject> Objects => objects.ToArray().Where(o => !o.destroyed);
		public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

		public static void Press(KeyCode key) => keys.Add(key);
		public static void Click(int mouseButton = 0) => mouse.Add(mouseButton);
		public static void PressButton(string label) => button = label;

		public static void Reset() {
			foreach (var o in Objects) o.Kill();
			Time.timeScale = 1; Time.time = Time.unscaledTime = 0; Time.frameCount = 0;
			pendingScene = null; keys.Clear(); mouse.Clear(); button = null;
		}

		public static void Frame() {
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.unscaledTime += FrameTime; Time.time += Time.deltaTime; Time.frameCount++;
			if (pendingScene != null) LoadPendingScene();
			foreach (var b in Live()) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
			foreach (var b in Live()) if (b.isActiveAndEnabled) b.Call("Update");
			foreach (var b in Live()) if (b.isActiveAndEnabled) b.Call("OnGUI");
			keys.Clear(); mouse.Clear(); button = null;
		}

		public static void Play(float seconds) {
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
		}

		static IEnumerable<Behaviour> Live() => Objects.SelectMany(o => o.components.OfType<Behaviour>().ToArray()).Where(b => !b.destroyed).ToArray();

		static void LoadPendingScene() {
			var name = pendingScene;
			pendingScene = null;
			foreach (var o in Objects.Where(o => o.transform.parent == null && !o.persistent)) o.Kill();
			loading = true;
			// Handlers run before the new objects' Awake and OnEnable, which Unity calls before
			// sceneLoaded.
			try { SceneManager.RaiseLoaded(name); }
			finally { loading = false; }
			foreach (var b in Live()) if (!b.awoke && !b.destroyed && b.gameObject.activeInHierarchy) b.Activate(true);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name { get; internal set; } }
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static void LoadScene(string name) => Engine.pendingScene = name;
		internal static void RaiseLoaded(string name) {
			Debug.Log($"scene {name} loaded");
			sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		}
	}
}

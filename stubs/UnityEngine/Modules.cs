// Stand-in for Unity's modules: time, input, screen, application, debug, camera, canvas, IMGUI, audio, physics 2D, resources, social.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode {
		None, Return, Escape, Space,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3,
	}

	public static class Input {
		public static bool anyKeyDown => Engine.keys.Count > 0 || Engine.mouse.Count > 0;
		/// <summary>
		/// Presses come from Engine.keys and Engine.mouse, which the test host fills, not from a
		/// device as in Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => Engine.mouse.Contains(button);
	}

	public struct Resolution { public int width, height; }

	public static class Screen {
		/// <summary>
		/// These are writable here, unlike Unity's read-only Screen size, and currentResolution
		/// just mirrors them instead of reporting the display mode.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static Resolution currentResolution => new Resolution { width = width, height = height };
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android, tvOS, Switch, PS4, PS5, XboxOne, WindowsEditor, OSXEditor, LinuxEditor }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = Path.Combine(Environment.CurrentDirectory, "PersistentData");
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	}

	public enum CursorLockMode { None, Locked, Confined }
	public static class Cursor {
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
		public static void Log(object message, Object context) => Log(message);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		/// <summary>
		/// Warnings are logged like plain messages, without Unity's warning level.
		/// </summary>
		public static void LogWarningFormat(string format, params object[] args) => LogFormat(format, args);
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float aspect => (float)Screen.width / Screen.height;
	}

	public class Canvas : Behaviour { }
	public class CanvasGroup : Behaviour { public float alpha = 1; }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public class WaitForSecondsRealtime { public WaitForSecondsRealtime(float time) { } }

	public class GUILayoutOption { }
	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		/// <summary>
		/// Returns true when the label equals Engine.button instead of on a real click, and the
		/// layout calls here draw nothing.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options) => Engine.button == text;
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}

	public class Collider2D : Behaviour { }

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only logs, and isPlaying stays true until Stop, while Unity clears it when a non-looping
		/// clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log($"audio: play {clip?.name}{(loop ? " (loop)" : "")}"); }
		public void PlayOneShot(AudioClip clip) => Debug.Log($"audio: play {clip?.name}");
		public void Stop() => isPlaying = false;
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type) {
			// Assets are read from a JSON file under Resources next to the binary, unlike Unity's
			// built assets; a missing file gives null in both.
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			var asset = (Object)Serialized.Read(JsonNode.Parse(File.ReadAllText(file)), type);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public static class Serialized {
		static readonly JsonSerializerOptions options = new() { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public static T Set<T>(this T target, string field, object value) {
			Field(target.GetType(), field).SetValue(target, value);
			return target;
		}

		static FieldInfo Field(Type type, string name) {
			for (var t = type; t != null; t = t.BaseType)
				if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) return f;
			throw new MissingFieldException(type.Name, name);
		}

		internal static object Read(JsonNode node, Type type) {
			if (node is JsonObject obj) {
				var target = Activator.CreateInstance(type, true);
				foreach (var (key, value) in obj) Field(type, key).SetValue(target, Read(value, Field(type, key).FieldType));
				return target;
			}
			if (node is JsonArray array && type != typeof(string)) {
				var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = array.Select(n => Read(n, element)).ToArray();
				var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(element));
				foreach (var i in items) list.Add(i);
				if (!type.IsArray) return list;
				var a = Array.CreateInstance(element, items.Length);
				list.CopyTo(a, 0);
				return a;
			}
			if (node != null && typeof(Object).IsAssignableFrom(type)) return Resources.Load(node.GetValue<string>(), type);
			return node?.Deserialize(type, options);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser { string id { get; } string userName { get; } void Authenticate(Action<bool> callback); }
}

namespace UnityEngine {
	public static class Social {
		public static SocialPlatforms.ILocalUser localUser => Player.Get;
		public static void ReportProgress(string id, double progress, Action<bool> callback) => Player.Get.Later(() => true, () => callback(Player.Get.id != null && id != null));
	}

	class Player : MonoBehaviour, SocialPlatforms.ILocalUser {
		static Player get;
		internal static Player Get { get { if (!get) DontDestroyOnLoad(get = new GameObject("[LocalPlayer]").AddComponent<Player>()); return get; } }
		System.Collections.Generic.List<(int at, Func<bool> when, Action then)> calls = new();
		public string id { get; private set; }
		public string userName => id;
		public void Authenticate(Action<bool> callback) { id = Environment.UserName; callback(true); }
		internal void Later(Func<bool> when, Action then) => calls.Add((Time.frameCount, when, then));
		void Update() { foreach (var c in calls.ToArray()) if (Time.frameCount > c.at && c.when()) { calls.Remove(c); c.then(); } }
	}
}

namespace UnityEngine.Apple.ReplayKit { class ReplayKit { } }
namespace UnityEngine.Networking { class UnityWebRequest { } }

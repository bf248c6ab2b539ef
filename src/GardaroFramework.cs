/*
 * Provides lazy singletons, a JSON serializer and a file system rooted at persistentDataPath.
 * GameStart uses the file system and serializer to load SavedSettings, and
 * SingletonScriptableObject to get GameConfig.
 */
using System.IO;
using System.Text.Json;
using Gardaro.Framework.Serialization;
using UnityEngine;

public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject {
	static T instance;
	/// <summary>
	/// The asset is loaded from Resources by its type name and cached. If the load returns null, it
	/// is tried again on the next access.
	/// </summary>
	public static T Instance => instance ??= Resources.Load<T>(typeof(T).Name);
}

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
	static T instance;
	public static T Instance {
		get {
			// An instance found in the scene is used first, otherwise a new object named after the
			// type is created. Initialize runs each time a new instance is assigned, and Unity's
			// null check makes a destroyed instance get replaced.
			if (!instance) { instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>(); instance.Initialize(); }
			return instance;
		}
	}
	protected virtual void Initialize() { }
}

namespace Gardaro.Framework {
	public interface IFileSystem { bool Exists(string path); T Load<T>(string path); void Save<T>(string path, T value); }
}

namespace Gardaro.Framework.Serialization {
	public interface ISerializer { string Serialize<T>(T value); T Deserialize<T>(string text); }
	public class CQ2Serializer : ISerializer {
		/// <summary>
		/// IncludeFields lets public fields such as SavedSettings.language be written and read,
		/// since System.Text.Json skips fields by default.
		/// </summary>
		static JsonSerializerOptions options = new() { IncludeFields = true };
		public string Serialize<T>(T value) => JsonSerializer.Serialize(value, options);
		public T Deserialize<T>(string text) => JsonSerializer.Deserialize<T>(text, options);
	}
}

namespace Gardaro.Framework.FileSystem {
	public class StandaloneFileSystem(ISerializer serializer) : IFileSystem {
		/// <summary>
		/// For example, "SavedSettings.json" resolves to that file directly inside
		/// persistentDataPath.
		/// </summary>
		static string Full(string path) => Path.Combine(Application.persistentDataPath, path);
		public bool Exists(string path) => File.Exists(Full(path));
		public T Load<T>(string path) => serializer.Deserialize<T>(File.ReadAllText(Full(path)));
		public void Save<T>(string path, T value) {
			// The parent directory is created first, so saving into a new subfolder works.
			Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
			File.WriteAllText(Full(path), serializer.Serialize(value));
		}
	}
}

/*
 * Enums and data types shared across the game. Platform's declaration order matters for
 * GameStart's input type comparisons, and UIInputActions' order matters for its key table.
 * PlatformEnum maps Application.platform onto Platform.
 */
using System;
using UnityEngine;

public enum SceneCommand { Change }
public enum InputStateCommand { Push, Pop }
/// <summary>
/// None is first, so a default or empty state is None.
/// </summary>
public enum InputState { None, Game, UI, Minimap }
public enum InputSystemType { KeyboardMouse, Touch, Console }
/// <summary>
/// The order matches the uiKeys indices in GameSystems.
/// </summary>
public enum UIInputActions { Up, Down, Left, Right, Submit, Cancel }
public enum Platform { Windows, MacOS, Linux, iOS, Android, tvOS, Switch, PS4, PS5, XboxOne }

public static class PlatformEnum {
	/// <summary>
	/// Three players are mapped by hand, and any other value whose name equals a Platform name maps
	/// to that Platform. All remaining values map to Windows.
	/// </summary>
	public static Platform CurrentPlatform => Application.platform switch {
		RuntimePlatform.OSXPlayer => Platform.MacOS,
		RuntimePlatform.LinuxPlayer => Platform.Linux,
		RuntimePlatform.IPhonePlayer => Platform.iOS,
		var p => Enum.TryParse(p.ToString(), out Platform same) ? same : Platform.Windows
	};
}

public interface IUIInputListener { void OnUIInput(GUIEntity entity, int playerID, UIInputActions action); }

namespace Gardaro.Pausing {
	/// <summary>
	/// None is 0 and Full is 1.
	/// </summary>
	[Flags] public enum PauseFlags { None, Full }
}

namespace CatQuest {
	/// <summary>
	/// The path is relative to persistentDataPath through StandaloneFileSystem.
	/// </summary>
	public static class Constants { public static class Paths { public const string SavedSettings = "SavedSettings.json"; } }
	public class SavedSettings { public string language; }
}

namespace CatQuest.Data {
	public class SceneData : ScriptableObject { public string sceneName; }
	public class CameraTransitionData : ScriptableObject { }
	public class SoundData : ScriptableObject { public AudioClip clip; }
	public class SpellData : ScriptableObject { public string spellName; public bool isPlayerSpell; }
	public class GameConfig : ScriptableObject {
		public Scenes scenes;
		public CameraTransitions cameraTransitions;
		public class Scenes { public SceneData title; }
		public class CameraTransitions { public CameraTransitionData returnToTitle; }
	}
}

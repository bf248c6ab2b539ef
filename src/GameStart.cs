/*
 * Reset builds fresh shared contexts and fills them: the file system, saved settings when their
 * file exists, the platform, the game config, the input system type, an empty input state and the
 * GUI base entity. It then gives a persistent GameRunner new GameSystems, which the runner
 * executes and cleans up every frame. GameSystems reacts to the command entities created by
 * GameCommands and polls UI keys into input actions.
 */
using System.Linq;
using System.Collections.Generic;
using CatQuest;
using CatQuest.Data;
using Entitas;
using Gardaro.Framework.FileSystem;
using Gardaro.Framework.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameStart {
	/// <summary>
	/// The runner survives resets and scene loads. Unity's null check makes a destroyed runner get
	/// rebuilt.
	/// </summary>
	static GameRunner runner;

	// Run by the host before the first scene; tests call it for fresh contexts.
	[RuntimeInitializeOnLoadMethod]
	public static void Reset() {
		var contexts = Contexts.sharedInstance = new Contexts();
		var fs = new StandaloneFileSystem(new CQ2Serializer());
		contexts.framework.SetUnique(new FileSystemServiceComponent { value = fs });
		// Settings are set only when their file exists, so hasSavedSettings is false on a first
		// run.
		if (fs.Exists(Constants.Paths.SavedSettings))
			contexts.framework.SetUnique(new SavedSettingsComponent { value = fs.Load<SavedSettings>(Constants.Paths.SavedSettings) });
		var p = PlatformEnum.CurrentPlatform;
		contexts.config.SetUnique(new PlatformComponent { value = p });
		contexts.config.SetUnique(new GameConfigComponent { value = SingletonScriptableObject<GameConfig>.Instance });
		// This relies on Platform's declaration order: tvOS and every value after it get Console,
		// iOS and Android get Touch, and the desktop platforms get KeyboardMouse.
		contexts.input.SetUnique(new InputSystemTypeComponent { value = p >= Platform.tvOS ? InputSystemType.Console : p >= Platform.iOS ? InputSystemType.Touch : InputSystemType.KeyboardMouse });
		// An empty component holds default(InputState), which is None.
		contexts.input.SetUnique(new CurrentInputStateComponent());
		contexts.gUI.CreateEntity(new GUIBaseComponent(), new UIInputListenersComponent());
		if (!runner) Object.DontDestroyOnLoad(runner = new GameObject("Game", typeof(AudioSource)).AddComponent<GameRunner>());
		(runner.systems = new GameSystems(contexts, runner.GetComponent<AudioSource>())).Initialize();
	}
}

public class GameRunner : MonoBehaviour {
	public Systems systems;
	/// <summary>
	/// Execute comes before Cleanup each frame.
	/// </summary>
	void Update() { systems.Execute(); systems.Cleanup(); }
}

public class GameSystems : Feature {
	/// <summary>
	/// The index of each key is cast to UIInputActions, so this order must match that enum. For
	/// example, Return at index 4 gives Submit.
	/// </summary>
	static KeyCode[] uiKeys = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Return, KeyCode.Escape };

	public GameSystems(Contexts contexts, AudioSource audio) {
		// The stack lives for each GameSystems and is shared with the input-state handler through
		// the closure.
		var states = new List<InputState>();
		Add(new CommandSystem<FrameworkEntity, SceneCommandComponent>(contexts.framework, c => SceneManager.LoadScene(c.scene.sceneName)));
		Add(new CommandSystem<GameStateEntity, PauseCommandComponent>(contexts.gameState, c => Time.timeScale = 0));
		Add(new CommandSystem<GameStateEntity, UnpauseCommandComponent>(contexts.gameState, c => Time.timeScale = 1));
		Add(new CommandSystem<InputEntity, InputStateCommandComponent>(contexts.input, c => {
			if (c.command == InputStateCommand.Push) states.Add(c.state);
			else if (states.LastIndexOf(c.state) is var i and >= 0) states.RemoveRange(i, states.Count - i);
			contexts.input.SetUnique(new CurrentInputStateComponent { value = states.LastOrDefault() });
		}));
		// This is added before the InputAction handler, so keys pressed this frame are handled in
		// the same Execute.
		Add(new ExecuteSystem(() => {
			for (int i = 0; i < uiKeys.Length; i++)
				if (Input.GetKeyDown(uiKeys[i])) contexts.input.CreateEntity(new InputActionComponent { action = (UIInputActions)i });
		}));
		Add(new CommandSystem<InputEntity, InputActionComponent>(contexts.input, c => {
			var gui = contexts.gUI.gUIBaseEntity;
			// The listeners are copied first, so a listener can add or remove listeners during
			// dispatch.
			foreach (var listener in gui.uIInputListeners.value.ToArray()) listener.OnUIInput(gui, c.playerID, c.action);
		}));
		Add(new CommandSystem<AudioEntity, SFXComponent>(contexts.audio, c => audio.PlayOneShot(c.value.clip)));
		// A new BGM replaces the current clip and always loops.
		Add(new CommandSystem<AudioEntity, BGMComponent>(contexts.audio, c => { audio.clip = c.value.clip; audio.loop = true; audio.Play(); }));
		Add(new RazerChromaSystems(contexts));
	}
}

/// <summary>
/// Wraps a delegate so it can be added as a system.
/// </summary>
public class ExecuteSystem(System.Action execute) : IExecuteSystem {
	public void Execute() => execute();
}

// Runs once for each entity with a C, destroying the entity first.
public class CommandSystem<E, C>(Context<E> context, System.Action<C> run) : IExecuteSystem where E : Entity, new() where C : class, IComponent {
	/// <summary>
	/// The group holds the entities of the context that have a C.
	/// </summary>
	IGroup<E> group = context.GetGroup(new(typeof(C)));
	public void Execute() {
		foreach (var e in group) {
			var c = e.Get<C>();
			// run gets only the component, after its entity is already destroyed.
			e.Destroy();
			run(c);
		}
	}
}

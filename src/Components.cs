/*
 * Declares the entity components of the contexts. Classes marked Unique are read through the
 * contexts' Unique accessors, and components with no fields act as flags. GameCommands builds
 * one-component command entities that GameSystems' command systems pick up and destroy on the next
 * Execute: scene changes in framework, sounds in audio, input states in input and pauses in
 * gameState. It also adds and removes UI input listeners on the GUI base entity.
 */
using System.Collections.Generic;
using CatQuest;
using CatQuest.Data;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Gardaro.Framework;
using Gardaro.Pausing;

[Audio] public class LoopComponent : IComponent { }
[Audio] public class DestroyedComponent : IComponent { }
[Audio] public class SFXComponent : IComponent { public SoundData value; }
[Audio] public class BGMComponent : IComponent { public SoundData value; }
public class SpellComponent : IComponent { }
public class SourceComponent : IComponent { public CombatEntity value; }
public class SpellDataComponent : IComponent { public SpellData data; }
public class PlayerControlledComponent : IComponent { }
public class AIPlayerComponent : IComponent { }
[Unique] public class FileSystemServiceComponent : IComponent { public IFileSystem value; }
[Unique] public class SavedSettingsComponent : IComponent { public SavedSettings value; }
public class SceneCommandComponent : IComponent { public SceneCommand command; public SceneData scene; public CameraTransitionData transition; }
[Unique] public class GUIBaseComponent : IComponent { }
/// <summary>
/// The list is created with each component, so listeners can be added without any setup step.
/// </summary>
public class UIInputListenersComponent : IComponent { public List<IUIInputListener> value = new(); }
[Unique] public class InputSystemTypeComponent : IComponent { public InputSystemType value; }
public class InputStateCommandComponent : IComponent { public InputStateCommand command; public InputState state; }
[Unique] public class CurrentInputStateComponent : IComponent { public InputState value; }
/// <summary>
/// Key polling never sets playerID, so it stays 0 for input actions made from keys.
/// </summary>
public class InputActionComponent : IComponent { public int playerID; public UIInputActions action; }
[Unique] public class PlatformComponent : IComponent { public Platform value; }
[Unique] public class GameConfigComponent : IComponent { public GameConfig value; }
public class PauseCommandComponent : IComponent { public PauseFlags flags; }
public class UnpauseCommandComponent : IComponent { }

public static class GameCommands {
	public static FrameworkEntity CreateSceneCommand(this FrameworkContext context, SceneCommand command, SceneData scene, CameraTransitionData transition) =>
		context.CreateEntity(new SceneCommandComponent { command = command, scene = scene, transition = transition });
	public static AudioEntity CreateSFX(this AudioContext context, SoundData sound) => context.CreateEntity(new SFXComponent { value = sound });
	public static AudioEntity CreateBGM(this AudioContext context, SoundData sound) => context.CreateEntity(new BGMComponent { value = sound });
	public static InputEntity CreateInputStateCommand(this InputContext context, InputStateCommand command, InputState state) =>
		context.CreateEntity(new InputStateCommandComponent { command = command, state = state });
	public static GameStateEntity CreatePauseCommand(this GameStateContext context, PauseFlags flags) => context.CreateEntity(new PauseCommandComponent { flags = flags });
	public static GameStateEntity CreateUnpauseCommand(this GameStateContext context) => context.CreateEntity(new UnpauseCommandComponent());
	/// <summary>
	/// Adding the same listener twice makes it receive each action twice.
	/// </summary>
	public static void AddUIInputListener(this GUIEntity entity, IUIInputListener listener) => entity.uIInputListeners.value.Add(listener);
	/// <summary>
	/// List.Remove takes out only the first matching entry.
	/// </summary>
	public static void RemoveUIInputListener(this GUIEntity entity, IUIInputListener listener) => entity.uIInputListeners.value.Remove(listener);
}

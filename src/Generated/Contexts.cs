/*
 * Holds one context per area of the game. sharedInstance is created on first read unless it has
 * been set, and GameStart.Reset replaces it so each reset starts with empty contexts.
 */
using Entitas;

public partial class Contexts {
	static Contexts shared;
	public static Contexts sharedInstance { get => shared ??= new(); set => shared = value; }
	public FrameworkContext framework = new();
	public AudioContext audio = new();
	public CombatContext combat = new();
	public GUIContext gUI = new();
	public InputContext input = new();
	public ConfigContext config = new();
	public GameStateContext gameState = new();
	public GameContext game = new();
}

/// <summary>
/// GameSystems derives from this, so the plain Systems list carries the game's systems.
/// </summary>
public class Feature : Systems { }

public partial class GameStateContext : Context<GameStateEntity> { }
public partial class GameStateEntity : Entity { }
public partial class GameContext : Context<GameEntity> { }
public partial class GameEntity : Entity { }

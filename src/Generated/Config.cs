/*
 * Exposes the platform and game config uniques that GameStart.Reset sets.
 */
using Entitas;

public partial class ConfigContext : Context<ConfigEntity> {
	public PlatformComponent platform => Unique<PlatformComponent>();
	public GameConfigComponent gameConfig => Unique<GameConfigComponent>();
}

public partial class ConfigEntity : Entity { }

/*
 * Accessors for combat entities: three flags for spell, player control and AI player, a source
 * component that points to another CombatEntity, and a spell data component. Each has-property
 * tests the component's presence, and the matchers select groups by component type.
 */
using Entitas;

public partial class CombatContext : Context<CombatEntity> { }

public partial class CombatEntity : Entity {
	public bool isSpell { get => Has<SpellComponent>(); set => Flag<SpellComponent>(value); }
	public bool isPlayerControlled { get => Has<PlayerControlledComponent>(); set => Flag<PlayerControlledComponent>(value); }
	public bool isAIPlayer { get => Has<AIPlayerComponent>(); set => Flag<AIPlayerComponent>(value); }
	/// <summary>
	/// Reads the component through Get, and hasSource checks whether it is present.
	/// </summary>
	public SourceComponent source => Get<SourceComponent>();
	public bool hasSource => Has<SourceComponent>();
	public void AddSource(CombatEntity newValue) => Add(new SourceComponent { value = newValue });
	public SpellDataComponent spellData => Get<SpellDataComponent>();
	public bool hasSpellData => Has<SpellDataComponent>();
	public void AddSpellData(CatQuest.Data.SpellData newData) => Add(new SpellDataComponent { data = newData });
}

public partial class CombatMatcher : Matcher<CombatEntity> {
	public static Matcher<CombatEntity> Spell => new(typeof(SpellComponent));
	public static Matcher<CombatEntity> Source => new(typeof(SourceComponent));
	public static Matcher<CombatEntity> SpellData => new(typeof(SpellDataComponent));
}

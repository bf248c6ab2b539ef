using Entitas;

public partial class GUIContext : Context<GUIEntity> {
	/// <summary>
	/// Returns the single entity with GUIBaseComponent, which GameStart.Reset creates with its
	/// listener list.
	/// </summary>
	public GUIEntity gUIBaseEntity => GetGroup(new(typeof(GUIBaseComponent))).GetSingleEntity();
}

public partial class GUIEntity : Entity {
	public UIInputListenersComponent uIInputListeners => Get<UIInputListenersComponent>();
}

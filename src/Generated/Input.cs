/*
 * Exposes the input system type and current input state uniques, plus a matcher for input action
 * entities.
 */
using Entitas;

public partial class InputContext : Context<InputEntity> {
	public InputSystemTypeComponent inputSystemType => Unique<InputSystemTypeComponent>();
	public CurrentInputStateComponent currentInputState => Unique<CurrentInputStateComponent>();
}

public partial class InputEntity : Entity { }

public partial class InputMatcher : Matcher<InputEntity> {
	public static Matcher<InputEntity> InputAction => new(typeof(InputActionComponent));
}

/*
 * Checks that popping UI from the stack Game, UI, Minimap removes Minimap too and leaves Game on
 * top.
 */
using Xunit;

public class StartTests : Play {
	[Fact]
	public void PopGoesBackBelowTheTopmostPushOfItsState() {
		Host.Boot("Empty");
		var input = Contexts.sharedInstance.input;
		input.CreateInputStateCommand(InputStateCommand.Push, InputState.Game);
		input.CreateInputStateCommand(InputStateCommand.Push, InputState.UI);
		input.CreateInputStateCommand(InputStateCommand.Push, InputState.Minimap);
		Run("wait 0.1");
		Assert.Equal(InputState.Minimap, input.currentInputState.value);
		// The pop names UI, not Minimap, which is the top state.
		input.CreateInputStateCommand(InputStateCommand.Pop, InputState.UI);
		Run("wait 0.1");
		Assert.Equal(InputState.Game, input.currentInputState.value);
	}
}

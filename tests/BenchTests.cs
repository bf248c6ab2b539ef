/*
 * Boots small scenes and checks several behaviours: the SubView canvas fade, pointer relay
 * components, cutscene animation events, PlayMaker FSM logging and a trigger experiment's log. The
 * tests drive them with Send, Get and host command lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SubViewTests : Play {
	[Fact]
	public void FadesInWithCanvasOnAndOutThenCanvasOff() {
		Host.Boot("SubView");
		var group = Get<CanvasGroup>("SubView");
		Send("SubView", "Show", 0.5f);
		Assert.True(Get<Canvas>("SubView").enabled && Get<GraphicRaycaster>("SubView").enabled);
		// After 0.25 s of a 0.5 s fade, alpha must be strictly between its ends; after 0.55 s in
		// all it must be 1.
		Run("wait 0.25");
		Assert.InRange(group.alpha, 0.1f, 0.99f);
		Run("wait 0.3");
		Assert.Equal(1, group.alpha);
		Send("SubView", "Hide", 0.5f);
		// The canvas stays on mid-hide and turns off, together with the raycaster, only once alpha
		// reaches 0.
		Run("wait 0.25");
		Assert.True(Get<Canvas>("SubView").enabled);
		Run("wait 0.3");
		Assert.Equal(0, group.alpha);
		Assert.False(Get<Canvas>("SubView").enabled || Get<GraphicRaycaster>("SubView").enabled);
	}

	[Fact]
	public void ShowDuringHideKeepsCanvasAndZeroDurationSnaps() {
		Host.Boot("SubView");
		// A zero-length Show during a Hide wins: a second later, well past the hide's end, the
		// canvas is still on.
		Send("SubView", "Hide", 0.5f);
		Send("SubView", "Show", 0f);
		Run("wait 1");
		Assert.True(Get<Canvas>("SubView").enabled);
		Assert.Equal(1, Get<CanvasGroup>("SubView").alpha);
		Send("SubView", "Hide", 0f);
		Assert.False(Get<Canvas>("SubView").enabled);
		Assert.Equal(0, Get<CanvasGroup>("SubView").alpha);
	}
}

public class PointerRelayTests : Play {
	[Fact]
	public void OneRelayPerObjectDispatchesPointerEvents() {
		Host.Boot("Empty");
		var image = new GameObject("Button").AddComponent<Image>();
		int entered = 0, clicked = 0;
		// Both enter listeners share the one relay component, so a single enter event counts
		// twice.
		image.OnPointerEnterAsRelay().AddListener(e => entered++);
		image.OnPointerEnterAsRelay().AddListener(e => entered++);
		image.OnPointerClickAsRelay().AddListener(e => clicked++);
		Assert.Single(image.GetComponents<UIBehaviour_OnPointerEnter>());
		Run("pointer enter Button", "pointer click Button");
		Assert.Equal((2, 1), (entered, clicked));
	}
}

public class CutsceneTests : Play {
	[Fact]
	public void AnimationEventsRaiseEventsAndMissingHandlersAreSkipped() {
		Host.Boot("Cutscene");
		// Sent with no handler attached; because Play sets Engine.throwExceptions, a throw from
		// the missing handler would surface here.
		Run("send Cutscene AnimationEvent_StopBGM");
		int ended = 0;
		Get<CutsceneAnimationEventHandler>("Cutscene").OnCutsceneEnd += () => ended++;
		Run("send Cutscene AnimationEvent_OnCutsceneEnd");
		Assert.Equal(1, ended);
	}
}

public class FSMTests : Play {
	[Fact]
	public void FSMTesterLogsChangesAndStopForgetsPreviousState() {
		Host.Boot("FSMTest");
		Assert.False(Get<PlayMakerFSM>("QuestFSM").enabled);
		// After DoStop, DoSendEvent logs nothing, and DoStart logs a first state again instead of
		// a change from Done.
		Run("send FSMTester DoStart", "send FSMTester DoSendEvent", "send FSMTester DoSetState Done", "send FSMTester DoStop", "send FSMTester DoSendEvent", "send FSMTester DoStart");
		Assert.Equal(new[] { "Quest State First State Idle", "Quest State Changed Idle -> Active", "Quest State Changed Active -> Done", "Quest State First State Idle" },
			log.ToString().Split('\n', System.StringSplitOptions.TrimEntries).Where(l => l.StartsWith("Quest State ")));
	}

	[Fact]
	public void PlayMakerFSMTestLogsOnlyBetweenStartAndEnd() {
		Host.Boot("FSMTest");
		Run("send PlayMakerFSMTest StartFSM");
		Assert.True(Get<PlayMakerFSM>("DemoFSM").enabled);
		// SetState after EndFSM must not log, which leaves only the one change made by FINISHED.
		Run("send DemoFSM SendEvent FINISHED", "send PlayMakerFSMTest EndFSM", "send DemoFSM SetState Idle");
		Assert.False(Get<PlayMakerFSM>("DemoFSM").enabled);
		Assert.False(Get<PlayMakerFSM>("DemoFSM").Fsm.RestartOnEnable);
		Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("Quest State Changed"));
		Assert.Contains("Quest State Changed Idle -> Active", log.ToString());
	}
}

public class TriggerExperimentTests : Play {
	[Fact]
	public void LogsEnableTriggerAndDisable() {
		Host.Boot("TriggerExperiment");
		Run("trigger enter Experiment Other", "trigger exit Experiment Other");
		Get<TriggerExperiment>("Experiment").enabled = false;
		// Replace drops carriage returns, so the check still holds where WriteLine ends lines with
		// CRLF.
		Assert.EndsWith("True\nenter\nexit\nFalse\n", log.ToString().Replace("\r", ""));
	}
}

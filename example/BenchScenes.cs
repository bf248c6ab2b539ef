/*
 * Builds four bench scenes: a sub-view whose canvas starts hidden, a cutscene handler, two state
 * machines each wired to a tester, and a pair of 2D colliders for trigger tests. Host calls each
 * method by reflection when a scene of the same name loads.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
	static void SubView() {
		// The canvas, raycaster and group alpha all start off, so the view is neither drawn nor
		// hit by pointer raycasts until something turns them on.
		var view = Make("SubView", null, typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasGroup), typeof(InventorySubViewController));
		view.GetComponent<Canvas>().enabled = false;
		view.GetComponent<GraphicRaycaster>().enabled = false;
		view.GetComponent<CanvasGroup>().alpha = 0;
		view.GetComponent<InventorySubViewController>().Set("canvas", view.GetComponent<Canvas>())
			.Set("graphicRaycaster", view.GetComponent<GraphicRaycaster>()).Set("canvasGroup", view.GetComponent<CanvasGroup>());
	}

	static void Cutscene() => Make<CutsceneAnimationEventHandler>("Cutscene");

	static void FSMTest() {
		// Each pair gives the name of a new state machine and the type of the tester component
		// wired to it through "fsm".
		foreach (var (fsmName, tester) in new[] { ("QuestFSM", typeof(FSMTester)), ("DemoFSM", typeof(PlayMakerFSMTest)) }) {
			var fsm = Make<PlayMakerFSM>(fsmName);
			fsm.Fsm.Setup("Idle", "Idle FINISHED Active", "Active FINISHED Done", "Done RESET Idle");
			Make(tester.Name, null, tester).GetComponent(tester).Set("fsm", fsm);
		}
	}

	static void TriggerExperiment() {
		// "Other" gives the Host trigger command a second collider, so "trigger enter Experiment
		// Other" can reach the experiment.
		Make("Experiment", null, typeof(Collider2D), typeof(TriggerExperiment));
		Make<Collider2D>("Other");
	}
}

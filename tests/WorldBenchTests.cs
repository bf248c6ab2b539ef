/*
 * Checks world tools in booted scenes: minimap zoom and toggle buttons, grid elements switched by
 * distance to the player, and an FSM kept on by entities in a trigger.
 */
using static System.Reflection.BindingFlags;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class WorldBenchTests : Play {
	[Fact]
	public void MinimapZoomAndToggles() {
		Host.Boot("Minimap");
		var t = Get<Camera>("Camera");
		var view = () => (t.fieldOfView, t.transform.eulerAngles.x, ProCamera2D.Instance.enabled, Contexts.sharedInstance.input.currentInputState.value);
		Run("key M", "wait 1");
		// In the minimap view, the field of view halves from 60 to 30, the camera tilts to -33 and
		// ProCamera2D stops.
		Assert.Equal((30f, -33f, false, InputState.Minimap), view());
		Run("button Toggle Minimap", "wait 1");
		Assert.Equal((60f, 0f, true, InputState.None), view());
		Run("button Toggle Water", "wait 0.1", "button Toggle Overlay", "wait 0.1");
		Assert.False(Engine.Find("WaterMobile").activeSelf || Get<ScreenOverlay>("Camera").enabled);
	}

	/// <summary>
	/// isActive is private, so it is read by reflection.
	/// </summary>
	static bool On(string n) => (bool)typeof(WorldGridTestElement).GetField("isActive", NonPublic | Instance).GetValue(Get<WorldGridTestElement>(n));

	[Fact]
	public void GridElementsActiveAroundPlayer() {
		Host.Boot("WorldGrid");
		Assert.Equal((true, false), (On("Near"), On("Far")));
		Run("move Player 20 10", "wait 0.1");
		Assert.Equal((false, true), (On("Near"), On("Far")));
		Run("move Near -22 0", "move Far 10 -10", "wait 0.1");
		Assert.Equal((null, false, false), (Get<WorldGridTestElement>("Near").cell, On("Near"), On("Far")));
	}

	[Fact]
	public void FSMOnWhileAnyEntityInTrigger() {
		Host.Boot("MessageTrigger");
		// Player leaving while Ally is still inside must keep the FSM enabled; only the last exit
		// disables it.
		Run("trigger enter Trigger Player", "trigger enter Trigger Ally", "trigger exit Trigger Player");
		Assert.True(Get<PlayMakerFSM>("Trigger").enabled);
		Run("trigger exit Trigger Ally");
		Assert.False(Get<PlayMakerFSM>("Trigger").enabled);
	}
}

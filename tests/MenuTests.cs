/*
 * Checks menu flows in booted scenes: the error message panel closed by key or click, the demo end
 * screen, the back button and a text hint. Closed holds the state that a closed panel must leave
 * behind.
 */
using Gardaro.UI.Controller;
using TMPro;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	static Canvas Panel => Get<MessagePanelViewController>("MessagePanel").baseCanvas;

	static void Closed(InputState before) {
		var c = Contexts.sharedInstance;
		// Time runs again, the input state is back to the one before the panel, the canvas is off
		// and no UI input listener remains.
		Assert.Equal((1f, before, false, 0), (Time.timeScale, c.input.currentInputState.value, Panel.enabled, c.gUI.gUIBaseEntity.uIInputListeners.value.Count));
	}

	[Fact]
	public void ErrorPromptSubmit() {
		LocalizationHelper.SetLanguage("English");
		Host.Boot("Bootstrap");
		// Pushing UI first means that closing the panel must return to UI rather than None.
		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Push, InputState.UI);
		Run("wait 1", "send BootstrapObject ShowErrorPrompt", "wait 0.3");
		Assert.Equal((0f, "Could not save.", true), (Time.timeScale, Get<TMP_Text>("MessagePanel").text, Panel.enabled));
		Run("key Return", "wait 0.3");
		Closed(InputState.UI);
		// A second prompt checks that a full open and close leaves the same state again.
		Run("send BootstrapObject ShowNoConnection", "wait 0.3", "key Return", "wait 0.3");
		Closed(InputState.UI);
	}

	[Fact]
	public void ErrorPromptClick() {
		Host.Boot("Bootstrap");
		Cursor.lockState = CursorLockMode.Locked;
		Run("wait 1", "send BootstrapObject ShowNoConnection", "wait 0.3");
		Assert.Equal(0, Time.timeScale);
		Run("click", "wait 0.3");
		Cursor.lockState = CursorLockMode.None;
		Closed(InputState.None);
	}

	[Fact]
	public void DemoEnd() {
		Host.Boot("DemoEnd");
		Assert.Contains("play DemoEndTheme (loop)", log.ToString());
		Run("key DownArrow", "key Return", "wait 0.1");
		Assert.Contains("scene Title loaded", log.ToString());
	}

	[Fact]
	public void BackButton() {
		Host.Boot("Menu");
		Run("send BackButton UpdateView");
		Assert.False(Engine.Find("BackHint").activeSelf);
		// Switch is set between the two boots, so the hint that is hidden on LinuxPlayer shows on
		// the second boot.
		Application.platform = RuntimePlatform.Switch;
		Host.Boot("Menu");
		int submits = 0;
		Get<BackButton>("BackButton").OnMenuItemSubmit.AddListener(() => submits++);
		var control = Engine.Find("BackButton").transform;
		Run("pointer enter BackButton", "wait 0.2");
		// Hover scales the control to 1.15 within 0.2 s, and exit restores it to 1.
		Assert.Equal(Vector3.one * 1.15f, control.localScale);
		Assert.Contains("play SelectionChanged", log.ToString());
		Run("pointer exit BackButton", "wait 0.2", "pointer click BackButton", "send BackButton UpdateView");
		Assert.Equal((Vector3.one, 1, true), (control.localScale, submits, Engine.Find("BackHint").activeSelf));
	}

	[Fact]
	public void ButtonHintWithText() {
		Host.Boot("Menu");
		Send("HintWithText", "Hide");
		Assert.False(Get<TMP_Text>("HintWithText").enabled || Engine.Find("Hint").activeSelf);
		Send("HintWithText", "Show");
		Assert.True(Get<TMP_Text>("HintWithText").enabled && Engine.Find("Hint").activeSelf);
	}
}

/*
 * Shows a modal, localized error message and holds the game until the player closes it. Each
 * public Show method fully pauses the game and pushes the UI input state. ShowMessagePanel then
 * fades the panel in, fills in its one message and registers this object for UI input. Closing the
 * panel runs HideMessagePanel, which undoes those steps: it fades out, unregisters, pops the input
 * state and unpauses. While the canvas is enabled, Update also forwards left mouse clicks to the
 * panel.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using Rewired;
using UnityEngine.EventSystems;
using Gardaro.Pausing;
using Gardaro.UI.Controller;
using Gardaro.Framework;
using Gardaro.UI;

public class ErrorManager : SingletonMonoBehaviour<ErrorManager>, IUIInputListener
{
	[SerializeField]
	MessagePanelViewController messagePanel;

	/// <summary>
	/// One-slot buffer shared by both Show methods, which overwrite index 0 before handing it to
	/// SetData.
	/// </summary>
	string[] messages = new string[1];

	PointerEventData clickEventData = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };

	void Awake()
	{
		messagePanel.Initialize();

		messagePanel.OnHidePanel.AddListener(delegate (BasePanelViewController _, TweenCallback hidePanelCallback)
		{
			hidePanelCallback();
		});

		// The canvas starts hidden, and Update treats its enabled flag as whether the panel is up.
		messagePanel.baseCanvas.enabled = false;
	}

	public void ShowNoConnection()
	{
		Contexts.sharedInstance.gameState.CreatePauseCommand(PauseFlags.Full);
		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Push, InputState.UI);

		messages[0] = LocalizationHelper.Translate("Script/TVOS_SAVEDATANOTFOUND");
		ShowMessagePanel(messages);
	}

	public void ShowErrorPrompt()
	{
		Contexts.sharedInstance.gameState.CreatePauseCommand(PauseFlags.Full);
		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Push, InputState.UI);

		messages[0] = LocalizationHelper.Translate("Script/FILE_ERROR_WRITE");
		ShowMessagePanel(messages);
	}

	void ShowMessagePanel(string[] messages)
	{
		messagePanel.baseCanvas.enabled = true;
		messagePanel.baseCanvasGroup.alpha = 0f;
		// SetUpdate(true) makes the fade ignore Time.timeScale, so it still runs while the game is
		// fully paused.
		messagePanel.baseCanvasGroup.DOFade(1f, duration: 0.25f).SetUpdate(true);

		messagePanel.SetData(messages);
		messagePanel.AddPanelCloseCallback(HideMessagePanel);
		messagePanel.Show();

		Contexts.sharedInstance.gUI.gUIBaseEntity.AddUIInputListener(this);
	}

	void HideMessagePanel()
	{
		// The canvas is switched off only when the fade ends, so clicks keep reaching the panel
		// during the fade-out.
		messagePanel.baseCanvasGroup.DOFade(0f, duration: 0.25f).SetUpdate(true).OnComplete(() => messagePanel.baseCanvas.enabled = false);
		Contexts.sharedInstance.gUI.gUIBaseEntity.RemoveUIInputListener(this);

		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Pop, InputState.UI);
		Contexts.sharedInstance.gameState.CreateUnpauseCommand();
	}

	public void OnUIInput(GUIEntity entity, int playerID, UIInputActions action)
	{
		messagePanel.ProcessInput(playerID, action);
	}

	void Update()
	{
		if (!messagePanel.baseCanvas.enabled)
			return;

		if (Cursor.lockState == CursorLockMode.Locked && Input.GetMouseButtonDown(0))
		{
			messagePanel.OnPointerClick(clickEventData);
		}
	}
}

/*
 * Menu widgets. Menu items and hints translate their terms through TextLocalization, and an item
 * submits through its relay when clicked. DemoEndSceneMenu moves a selected index and sends a
 * title scene command from its first item. Panels close by dispatching OnHidePanel with a callback
 * that runs their close callbacks, and the message panel closes on Submit or a left click.
 */
using System;
using DG.Tweening;
using Gardaro.Localization;
using Sigtrap.Relays;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Loaded through SingletonScriptableObject from the Resources asset named InventoryConfig.
/// </summary>
public class InventoryConfig : SingletonScriptableObject<InventoryConfig> { public CatQuest.Data.SoundData selectionChangedSFX; }

public class TextMenuItem : UIBehaviour, IPointerClickHandler {
	[SerializeField] string term;
	public Relay OnMenuItemSubmit = new();
	public Relay<PointerEventData> OnPointerEnterRelay => this.OnPointerEnterAsRelay();
	public Relay<PointerEventData> OnPointerExitRelay => this.OnPointerExitAsRelay();
	public void OnPointerClick(PointerEventData eventData) => OnMenuItemSubmit.Dispatch();
	/// <summary>
	/// A TMP_Text must be on the same object.
	/// </summary>
	public void UpdateView() => GetComponent<TMP_Text>().Translate(term);
}

public class ButtonHint : MonoBehaviour {
	[SerializeField] string term;
	public void UpdateView() => GetComponent<TMP_Text>().Translate(term);
	public void Show() => gameObject.SetActive(true);
	public void Hide() => gameObject.SetActive(false);
}

/// <summary>Up/Down select, Submit submits; the first item returns to the title.</summary>
public class DemoEndSceneMenu : MonoBehaviour {
	[SerializeField] TextMenuItem[] items;
	int selected;
	/// <summary>
	/// Initialize must run before Submit can return to the title, and TearDown removes the same
	/// listener.
	/// </summary>
	public void Initialize() => items[0].OnMenuItemSubmit.AddListener(GoToTitle);
	public void Show() { foreach (var item in items) item.UpdateView(); }
	public void HandleInput(int playerID, UIInputActions action) {
		// Only the first item has a listener, so submitting any other item does nothing here.
		if (action == UIInputActions.Submit) items[selected].OnMenuItemSubmit.Dispatch();
		// The index stays within the items. With one item, Down gives Clamp(1, 0, 0) = 0. With no
		// items, Math.Clamp throws because its maximum would be -1.
		if (action is UIInputActions.Up or UIInputActions.Down) selected = Math.Clamp(selected + (action == UIInputActions.Down ? 1 : -1), 0, items.Length - 1);
	}
	public void TearDown() => items[0].OnMenuItemSubmit.RemoveListener(GoToTitle);
	void GoToTitle() {
		var config = Contexts.sharedInstance.config.gameConfig.value;
		// GameSystems handles this command by loading the title scene's sceneName.
		Contexts.sharedInstance.framework.CreateSceneCommand(SceneCommand.Change, config.scenes.title, config.cameraTransitions.returnToTitle);
	}
}

namespace Gardaro.UI {
	/// <summary>Closing hands OnHidePanel the hide's end, which runs the close callbacks once.</summary>
	public class BasePanelViewController : MonoBehaviour {
		public Canvas baseCanvas;
		public CanvasGroup baseCanvasGroup;
		public Relay<BasePanelViewController, TweenCallback> OnHidePanel = new();
		/// <summary>
		/// Holds every callback added since the last close ran.
		/// </summary>
		Action onClose;
		/// <summary>
		/// Show reads baseCanvas, so Initialize must run first.
		/// </summary>
		public void Initialize() { baseCanvas = GetComponent<Canvas>(); baseCanvasGroup = GetComponent<CanvasGroup>(); }
		public void AddPanelCloseCallback(Action callback) => onClose += callback;
		public void Show() => baseCanvas.enabled = true;
		/// <summary>
		/// onClose is cleared before it is invoked, so each callback runs once and any callback
		/// added during the run waits for the next close. With no OnHidePanel listener, the
		/// callbacks never run.
		/// </summary>
		public void Hide() => OnHidePanel.Dispatch(this, () => { var close = onClose; onClose = null; close?.Invoke(); });
	}
}

namespace Gardaro.UI.Controller {
	public class MessagePanelViewController : BasePanelViewController, IPointerClickHandler {
		/// <summary>
		/// Each message goes on its own line.
		/// </summary>
		public void SetData(string[] messages) => GetComponent<TMP_Text>().text = string.Join("\n", messages);
		public void ProcessInput(int playerID, UIInputActions action) { if (action == UIInputActions.Submit) Hide(); }
		/// <summary>
		/// Only the left button closes the panel.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Hide(); }
	}
}

/*
 * Makes a menu item behave as a back button. Hovering scales the control up with a selection
 * sound, leaving scales it back, and a submit on the item is passed on through the public relay.
 * UpdateView refreshes the item and shows the button hint only under the Console input system.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Gardaro.Localization;


public class BackButton : MonoBehaviour
{
	#region Scene references

	[SerializeField] private TextMenuItem menuItem;
	[SerializeField] private RectTransform controlRectTransform;
	[SerializeField] private ButtonHint buttonHint;

	#endregion


	#region Unity lifecycle

	void Awake()
	{
		menuItem.OnPointerEnterRelay.AddListener(OnPointerEnter);
		menuItem.OnPointerExitRelay.AddListener(OnPointerExit);
		menuItem.OnMenuItemSubmit.AddListener(() => { OnMenuItemSubmit.Dispatch(); });
	}

	#endregion


	#region Event handlers

	void OnPointerEnter(UnityEngine.EventSystems.PointerEventData obj)
	{
		// Killing without completing stops a running scale tween where it is, so the new 0.15 s
		// tween starts from the current scale and does not snap; SetUpdate(true) keeps it running
		// on unscaled time while the game is paused.
		controlRectTransform.DOKill(complete: false);
		controlRectTransform.DOScale(1.15f, 0.15f).SetUpdate(true);

		Contexts.sharedInstance.audio.CreateSFX(SingletonScriptableObject<InventoryConfig>.Instance.selectionChangedSFX);
	}

	void OnPointerExit(UnityEngine.EventSystems.PointerEventData obj)
	{
		controlRectTransform.DOKill(complete: false);
		controlRectTransform.DOScale(1f, 0.15f).SetUpdate(true);
	}

	#endregion


	#region Interface

	public Sigtrap.Relays.Relay OnMenuItemSubmit = new Sigtrap.Relays.Relay();

	public void UpdateView()
	{
		menuItem.UpdateView();

		buttonHint.UpdateView();
		buttonHint.gameObject.SetActive(Contexts.sharedInstance.input.inputSystemType.value == InputSystemType.Console);
	}

	#endregion
}

/*
 * Exposes a UI element's pointer events as relays. On the first request it attaches a per-event
 * component that holds the relay and returns that relay. Later requests for the same event reuse
 * the same component, so all listeners share one relay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Sigtrap.Relays;

public static class UIBehaviourExtensions
{
	public static Relay<PointerEventData> OnPointerEnterAsRelay(this UIBehaviour component)
	{
		return GetOrAddComponent<UIBehaviour_OnPointerEnter>(component.gameObject).relay;
	}

	public static Relay<PointerEventData> OnPointerExitAsRelay(this UIBehaviour component)
	{
		return GetOrAddComponent<UIBehaviour_OnPointerExit>(component.gameObject).relay;
	}

	public static Relay<PointerEventData> OnPointerUpAsRelay(this UIBehaviour component)
	{
		return GetOrAddComponent<UIBehaviour_OnPointerUp>(component.gameObject).relay;
	}

	public static Relay<PointerEventData> OnPointerDownAsRelay(this UIBehaviour component)
	{
		return GetOrAddComponent<UIBehaviour_OnPointerDown>(component.gameObject).relay;
	}

	public static Relay<PointerEventData> OnPointerClickAsRelay(this UIBehaviour component)
	{
		return GetOrAddComponent<UIBehaviour_OnPointerClick>(component.gameObject).relay;
	}

	static T GetOrAddComponent<T>(GameObject gameObject) where T : Component
	{
		T component = gameObject.GetComponent<T>();
		// Adds the component only when the object has none of type T, so repeated calls never
		// stack duplicates.
		if (component == null)
		{
			component = gameObject.AddComponent<T>();
		}
		return component;
	}
}

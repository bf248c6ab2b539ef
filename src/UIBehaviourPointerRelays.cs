/*
 * Forwards Unity EventSystem pointer callbacks to relays. Each component implements one pointer
 * handler interface and passes the event data on to whatever listeners its relay holds, so other
 * code can subscribe with AddListener instead of implementing the interface itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Sigtrap.Relays;

/// <summary>
/// Listener components that UIBehaviourExtensions adds: each dispatches its relay on its pointer event.
/// </summary>
public class UIBehaviour_OnPointerEnter : MonoBehaviour, IPointerEnterHandler {
	/// <summary>
	/// Initialized inline, so the relay exists as soon as the component is added and listeners can
	/// be attached right away.
	/// </summary>
	public Relay<PointerEventData> relay = new Relay<PointerEventData>();
	public void OnPointerEnter(PointerEventData eventData) { relay.Dispatch(eventData); }
}

public class UIBehaviour_OnPointerExit : MonoBehaviour, IPointerExitHandler {
	public Relay<PointerEventData> relay = new Relay<PointerEventData>();
	public void OnPointerExit(PointerEventData eventData) { relay.Dispatch(eventData); }
}

public class UIBehaviour_OnPointerUp : MonoBehaviour, IPointerUpHandler {
	public Relay<PointerEventData> relay = new Relay<PointerEventData>();
	public void OnPointerUp(PointerEventData eventData) { relay.Dispatch(eventData); }
}

public class UIBehaviour_OnPointerDown : MonoBehaviour, IPointerDownHandler {
	public Relay<PointerEventData> relay = new Relay<PointerEventData>();
	public void OnPointerDown(PointerEventData eventData) { relay.Dispatch(eventData); }
}

public class UIBehaviour_OnPointerClick : MonoBehaviour, IPointerClickHandler {
	public Relay<PointerEventData> relay = new Relay<PointerEventData>();
	public void OnPointerClick(PointerEventData eventData) { relay.Dispatch(eventData); }
}

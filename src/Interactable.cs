using System.Collections.Generic;
using Entitas.Unity;
using Sigtrap.Relays;
using UnityEngine;

/// <summary>
/// Tracks the game entities whose colliders are inside this trigger, found through their
/// EntityLink, and relays each enter and exit. Colliders with no linked GameEntity are ignored.
/// </summary>
public class Interactable : MonoBehaviour {
	public List<GameEntity> triggeringEntities = new();
	public Relay<GameEntity> OnTriggerEnter = new(), OnTriggerExit = new();

	void OnTriggerEnter2D(Collider2D other) {
		if (other.GetComponent<EntityLink>()?.entity is GameEntity e) { triggeringEntities.Add(e); OnTriggerEnter.Dispatch(e); }
	}

	void OnTriggerExit2D(Collider2D other) {
		// Exit is relayed only when the entity was in the list. Enter adds duplicates, and each
		// exit removes one of them.
		if (other.GetComponent<EntityLink>()?.entity is GameEntity e && triggeringEntities.Remove(e)) OnTriggerExit.Dispatch(e);
	}
}

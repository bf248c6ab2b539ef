/*
 * Turns the child PlayMaker FSM on only while the child Interactable has at least one entity
 * inside its trigger. It is kept off otherwise, including whenever this component is enabled or
 * disabled.
 */
using UnityEngine;
using System;


public class MessageTriggerController : MonoBehaviour
{
	#region Instance data

	PlayMakerFSM fsm;
	Interactable interactable;

	Action<GameEntity> _triggerEnterDelegate;
	Action<GameEntity> _triggerExitDelegate;

	/// <summary>
	/// Cached delegates pass the same instance to AddListener and RemoveListener without allocating
	/// a new one on each enable.
	/// </summary>
	Action<GameEntity> TriggerEnterDelegate { get { return _triggerEnterDelegate ?? (_triggerEnterDelegate = interactable_OnTriggerEnter); } }
	Action<GameEntity> TriggerExitDelegate { get { return _triggerExitDelegate ?? (_triggerExitDelegate = interactable_OnTriggerExit); } }

	#endregion


	#region Unity lifecycle

	void Awake()
	{
		fsm = GetComponentInChildren<PlayMakerFSM>();
		interactable = GetComponentInChildren<Interactable>();
	}

	void OnEnable()
	{
		interactable.OnTriggerEnter.AddListener(TriggerEnterDelegate);
		interactable.OnTriggerExit.AddListener(TriggerExitDelegate);

		fsm.enabled = false;
	}

	void OnDisable()
	{
		interactable.OnTriggerEnter.RemoveListener(TriggerEnterDelegate);
		interactable.OnTriggerExit.RemoveListener(TriggerExitDelegate);

		fsm.enabled = false;
	}

	#endregion


	#region Event handlers

	void interactable_OnTriggerEnter(GameEntity triggeringEntity)
	{
		// The count is read again on both enter and exit, so the FSM stays on while any entity
		// remains; e.g. two enter and one leaves, the count is 1 and it stays enabled.
		fsm.enabled = (interactable.triggeringEntities.Count > 0);
	}

	void interactable_OnTriggerExit(GameEntity triggeringEntity)
	{
		fsm.enabled = (interactable.triggeringEntities.Count > 0);
	}

	#endregion
}

/*
 * Starts and stops a PlayMaker FSM and logs each state change. StartFSM subscribes to StateChanged
 * and EndFSM unsubscribes, so calls should come in pairs.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSMTest : MonoBehaviour
{
	public PlayMakerFSM fsm;

	void StartFSM()
	{
		fsm.Fsm.Start();
		fsm.enabled = true;
		fsm.Fsm.StateChanged += Fsm_StateChanged;
	}

	void EndFSM()
	{
		fsm.Fsm.RestartOnEnable = true;
		fsm.Fsm.Stop();
		fsm.Fsm.RestartOnEnable = false;

		fsm.enabled = false;
		fsm.Fsm.StateChanged -= Fsm_StateChanged;
	}

	void Fsm_StateChanged(FsmState obj)
	{
		Debug.LogFormat("Quest State Changed {0} -> {1}", fsm.Fsm.PreviousActiveState.Name, obj.Name);
	}
}

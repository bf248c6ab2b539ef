using HutongGames.PlayMaker;
using System.Reflection;
using UnityEngine;

#if ENABLE_LOGGING
using Debug = Lorvalix.Logger;
#endif

/// <summary>
/// Test our state machines for staying stuck in old states
/// </summary>
public class FSMTester : MonoBehaviour
{
  /// <summary>
  /// The state machine to check
  /// </summary>
  public PlayMakerFSM fsm;

  private void Awake()
  {
    fsm.Fsm.StateChanged += Fsm_StateChanged;

    fsm.enabled = false;
  }

  private void Fsm_StateChanged(FsmState obj)
  {
    Debug.LogFormat("QuestStateChange\nPreviousActiveState {0}\nActiveState {1}",
      fsm.Fsm.PreviousActiveState,
      fsm.Fsm.ActiveState);
    if (fsm.Fsm.PreviousActiveState != null)
    {
      Debug.LogFormat("Quest State Changed {0} -> {1}", fsm.Fsm.PreviousActiveState.Name, fsm.Fsm.ActiveState.Name);
    }
    else
    {
      Debug.LogFormat("Quest State First State {0}", fsm.Fsm.ActiveState.Name);
    }
  }

  /// <summary>
  /// The event to send
  /// </summary>
  public string eventName = "FINISHED";

  private void DoSetState(string stateName)
  {
    fsm.SetState(stateName);
  }

  private void DoSendEvent()
  {
    fsm.SendEvent(eventName);
  }

  private void DoStart()
  {
    Debug.Log(fsm.Fsm.ActiveState, null);
    fsm.Fsm.Start();
  }

  private void DoStop()
  {
    fsm.Fsm.Stop();

    //Stop doesn't reset the prev state so a SendEvent will still work
    fsm.Fsm.GetType().GetField("previousActiveState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fsm.Fsm, null);
  }
}

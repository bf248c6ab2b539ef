// Stand-in for PlayMaker: a small state machine with states, a start state and event transitions.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Unlike PlayMaker, this component never starts its machine itself; only Fsm.Start does.
/// </summary>
public class PlayMakerFSM : MonoBehaviour {
	public Fsm Fsm { get; } = new Fsm();
	public void SetState(string stateName) => Fsm.SetState(stateName);
	public void SendEvent(string eventName) => Fsm.Event(eventName);
}

namespace HutongGames.PlayMaker {
	public class FsmState {
		public string Name { get; }
		internal readonly Dictionary<string, string> transitions = new();
		public FsmState(string name) => Name = name;
		public override string ToString() => Name;
	}

	public class Fsm {
		readonly Dictionary<string, FsmState> states = new();
		string startState;
		FsmState activeState, previousActiveState;
		public FsmState ActiveState => activeState;
		public FsmState PreviousActiveState => previousActiveState;
		/// <summary>
		/// Never read, so enabling the component again never restarts the machine as PlayMaker can.
		/// </summary>
		public bool RestartOnEnable { get; set; }
		public event Action<FsmState> StateChanged;

		public void Setup(string start, params string[] transitions) {
			startState = start;
			State(start);
			foreach (var t in transitions) {
				var p = t.Split(' ');
				State(p[0]).transitions[p[1]] = State(p[2]).Name;
			}
		}

		FsmState State(string name) => states.TryGetValue(name, out var s) ? s : states[name] = new FsmState(name);

		public void Start() => SetState(startState);
		public void Stop() => activeState = null;

		public void Event(string eventName) {
			var from = activeState ?? previousActiveState;
			if (from != null && from.transitions.TryGetValue(eventName, out var to)) SetState(to);
		}

		public void SetState(string name) {
			if (!states.TryGetValue(name, out var state)) return;
			if (activeState != null) previousActiveState = activeState;
			activeState = state;
			StateChanged?.Invoke(state);
		}
	}
}

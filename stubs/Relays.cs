// Stand-in for Sigtrap.Relays: typed events with listeners added and removed.
using System;

namespace Sigtrap.Relays {
	public class Relay {
		Action listeners;
		/// <summary>
		/// Adding the same listener twice makes it fire twice; Relays skips duplicates by default.
		/// </summary>
		public void AddListener(Action listener) => listeners += listener;
		public void RemoveListener(Action listener) => listeners -= listener;
		public void Dispatch() => listeners?.Invoke();
	}

	public class Relay<T> {
		Action<T> listeners;
		public void AddListener(Action<T> listener) => listeners += listener;
		public void RemoveListener(Action<T> listener) => listeners -= listener;
		public void Dispatch(T arg) => listeners?.Invoke(arg);
	}

	public class Relay<T1, T2> {
		Action<T1, T2> listeners;
		public void AddListener(Action<T1, T2> listener) => listeners += listener;
		public void RemoveListener(Action<T1, T2> listener) => listeners -= listener;
		public void Dispatch(T1 arg1, T2 arg2) => listeners?.Invoke(arg1, arg2);
	}
}

// Stand-in for the Messenger script (outside code, not had here): named events whose listeners
// are plain callbacks or, for buttons, coroutines run on the behaviour that registered them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Messenger {
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener<T>(string eventType, Action<T> handler) { add(eventType, handler); }

	public static void CoAddListener(string eventType, Func<IEnumerator> handler) { add(eventType, handler); }

	/// <summary>
	/// The event's key goes with its last listener.
	/// </summary>
	public static void CoRemoveListener(string eventType, Func<IEnumerator> handler) {
		Delegate d = Delegate.Remove(eventTable[eventType], handler);
		if (d == null)
			eventTable.Remove(eventType);
		else
			eventTable[eventType] = d;
	}

	public static void Broadcast<T>(string eventType, T arg) {
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
			((Action<T>)d)(arg);
	}

	/// <summary>
	/// What a button does: each coroutine listener of the event runs on the behaviour that
	/// registered it.
	/// </summary>
	public static void CoBroadcast(string eventType) {
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
			foreach (Func<IEnumerator> handler in d.GetInvocationList())
				((MonoBehaviour)handler.Target).StartCoroutine(handler());
	}

	static void add(string eventType, Delegate handler) {
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		eventTable[eventType] = Delegate.Combine(d, handler);
	}
}

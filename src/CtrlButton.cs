/*
 * Keeps one combined Action for each event name and runs it on press, release and click. Adding to
 * a name joins the new action to the earlier ones, so all of them run in the order they were
 * added.
 */
using System;
using System.Collections.Generic;

public class CtrlButton : Pelvato.Control
{
	private Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void AddListener(string eventName, Action action)
	{
		Action old;
		listeners.TryGetValue(eventName, out old);
		// The lookup leaves old null for a new name, and null plus an action is just that action.
		listeners[eventName] = old + action;
	}

	private void Call(string eventName)
	{
		Action action;
		if(listeners.TryGetValue(eventName, out action)) action();
	}

	public override void OnPress() { Call("OnPress"); }
	public override void OnRelease() { Call("OnRelease"); }
	public override void OnClick() { Call("OnClick"); }
}

/*
 * Relays a named UI event with an id to every registered listener first and then to the
 * UIStateManager's DispatchEvent, when a manager instance exists.
 */
using UnityEngine;

public class UIEventManager : Singleton<UIEventManager> {

	public delegate void XEventListener(string name, int id);

	public UIEventManager()
	{
		
	}

	protected override void Awake()
	{
		base.Awake();
	}

	event XEventListener eventListeners;

	public void RegisterListener(XEventListener action)
	{
		eventListeners += action;
	}

	public void UnRegisterListener(XEventListener action)
	{
		eventListeners -= action;
	}

	public void HandleEvent(string eventName, int id)
	{
		if (eventListeners != null) {
			eventListeners (eventName, id);
		}
		if (Singleton<UIStateManager>.Instance != null)
			Singleton<UIStateManager>.Instance.DispatchEvent (eventName, id);
	}
}

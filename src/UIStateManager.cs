/*
 * Holds every UI state by key and switches between them: GoNext exits the current state and, in
 * the exit's finish callback, makes the target current and enters it, unless the move is parallel,
 * when the target enters at once. A list of shown dialogs gets Escape and Backspace before the
 * current state does. Awake builds the lookup, hides states and dialogs and then calls the
 * subclass's Init; entered states call NotifyStateChange, which runs OnStateChange and the
 * listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UIStateManager : Singleton<UIStateManager> {

	/// <summary>
	/// Dialogs in the order shown; the last entry is the top one that Update offers to cancel.
	/// </summary>
	private List<Dialog> dialogQueue = new List<Dialog>();
	public string currStateName;

	[HideInInspector] public UIState currentState;

	private Dictionary<string, UIState> uiStateDict;
	public UIState[] uiStateArray;
	public Dialog[] dialogArray;

	public abstract void Init ();
	public abstract void RunFunction (string taskName, int taskId=-1, params object[] extra);

	protected UIStateManager()
	{
	}

	public delegate void StateChangeListener(UIState currentState);

	private event StateChangeListener stateChangeListeners;

	public void RegisterStateChangeListener(StateChangeListener action)
	{
		stateChangeListeners += action;
	}

	public void UnRegisterStateChangeListener(StateChangeListener action)
	{
		stateChangeListeners -= action;
	}

	public void NotifyStateChange(UIState preState)
	{
		OnStateChange (preState, currentState);
		if (stateChangeListeners != null) {
			stateChangeListeners (currentState);
		}
	}

	//DIALOG
	public Dialog ShowDialog (string dialogKey)
	{
		if (dialogArray == null || GameUtils.isNull (dialogKey))
			return null;
		for (int n = 0; n < dialogQueue.Count; n ++)
		{
			if (dialogQueue [n] == null)
				continue;
			// A dialog already shown is returned as it is rather than added twice.
			if (dialogQueue [n].Key ().Equals (dialogKey)) {
				Debug.LogError("dialog is already showing");
				return dialogQueue[n];
			}
		}
		for (int n = 0; n < dialogArray.Length; n ++)
		{
			if (dialogArray [n] == null)
				continue;
			if (dialogKey.Equals (dialogArray[n].Key ())) {
				dialogQueue.Add (dialogArray [n]);
				GameHelper.SetActive (dialogArray [n],true);
				// The value passed grows with the queue length after adding: 6 for the first open
				// dialog, 7 for a second.
				dialogArray [n].Init (dialogQueue.Count + 5);
				return dialogArray [n];
			}
		}
		return null;
	}

	public void DismissDialog (string dialogKey)
	{
		if (GameUtils.isNull (dialogKey))
			return;
		for (int n = 0; n < dialogQueue.Count; n ++)
		{
			if (dialogQueue [n] == null)
				continue;
			if (dialogKey.Equals (dialogQueue [n].Key ())) {
				// Dismiss removes it through a nested call, so the dialog itself is removed, not the
				// one that moved into its place.
				Dialog dialog = dialogQueue [n];
				dialog.Dismiss ();
				dialogQueue.Remove (dialog);
				break;
			}
		}
	}
	//END DIALOG

	protected override void Awake() 
	{
		base.Awake ();
		uiStateDict = new Dictionary<string, UIState> ();
		if (uiStateArray != null) {
			for (int n = 0; n < uiStateArray.Length; n ++)
			{
				UIState state = uiStateArray [n];
				if (state == null)
					continue;
				// Dictionary.Add throws on a duplicate key, so every state needs a distinct Key.
				uiStateDict.Add (state.Key (), state);
				GameHelper.SetActive (state, false);
			}
		}
		for (int n = 0; n <dialogArray.Length; n ++)
		{
			GameHelper.SetActive (dialogArray [n], false);
		}
		// Init runs after the lookup is built and everything is hidden, so it can call GoNext.
		Init ();
	}

	public virtual void OnStateChange (UIState preState, UIState currentState) {}
	public virtual void DispatchEvent (string eventName, int id) {}

	public virtual UIState GetState (string key) {
		UIState state = null;
		// An unknown key leaves state null, which GoNext then ignores.
		uiStateDict.TryGetValue (key, out state);
		return state;
	}

	public virtual void GoNext(string key, params object[] objects)
	{
		UIState goNextState = GetState (key);
		GoNext (goNextState, objects);
	}

	public virtual void GoNext(string key, bool isParallel, params object[] objects)
	{
		UIState goNextState = GetState (key);
		GoNext (goNextState, isParallel, objects);
	}

	public virtual void GoNext(UIState uiNextState, bool isParallel, params object[] objects)
	{
		GoNext (uiNextState, isParallel, false, null, null, null, null, objects);
	}

	public virtual void GoNext(UIState uiNextState, params object[] objects)
	{
		GoNext (uiNextState, false, false, null, null, null, null, objects);
	}

	public virtual void GoNext(UIState uiNextState, bool isParallel, bool isBack, System.Action onPreStart, System.Action onPreFinish, System.Action onStart, System.Action onFinish, params object[] objects)
	{
		// Requests are dropped, not queued, when the target is missing or already current, or when
		// either state has Enable off, as it does while a transition runs.
		if (uiNextState == null)
			return;
		if (uiNextState == currentState)
			return;

		if (uiNextState.Enable == false)
			return;
		if (currentState != null && currentState.Enable == false)
			return;

		if (isParallel)
		{
			// In parallel mode the current state is never exited; it becomes the new state's
			// preState.
			if (uiNextState != null) {
				UIState preState = currentState;
				currStateName = uiNextState.Key ();
				currentState = uiNextState;
				uiNextState.InternalEnter (preState, isBack, onStart, onFinish, objects);
			}
		} else {
			if (currentState != null) {
				// currentState changes only inside the exit's finish callback, so after a
				// coroutine exit starts, the old state stays current and disabled for animTime and
				// further GoNext calls are refused.
				currentState.InternalExit ((uiNextState), isBack, onPreStart, () => {
					if (onPreFinish != null)
						onPreFinish ();
					if (uiNextState != null) {
						UIState preState = currentState;
						currStateName = uiNextState.Key ();
						currentState = uiNextState;
						uiNextState.InternalEnter (preState, isBack, onStart, onFinish, objects);
					}
				}, objects);
			} else {
				if (uiNextState != null) {
					UIState preState = currentState;
					currStateName = uiNextState.Key ();
					currentState = uiNextState;
					uiNextState.InternalEnter (preState, isBack, onStart, onFinish, objects);
				}
			}
		}
	}

	public virtual void Update()
	{
		if (!Input.GetKeyUp (KeyCode.Escape) && !Input.GetKeyUp (KeyCode.Backspace))
			return;
		// With no dialog open, either key reaches the current state as Escape.
		if (dialogQueue.Count == 0)
		{
			if (currentState != null)
				currentState.HandleKeyUp (KeyCode.Escape);
		} else {
			Dialog dialog = dialogQueue [dialogQueue.Count - 1];
			// A non-cancelable top dialog takes the key without passing it to the state.
			if (dialog.isCancelable)
				DismissDialog (dialog.Key ());
		}
	}

}

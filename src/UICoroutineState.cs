/*
 * Runs a state's enter and exit as coroutines hosted on the UIEventManager. Entering calls Enter,
 * notifies the manager and waits one frame before re-enabling; exiting calls PreExit, waits
 * animTime of real time, then calls Exit and the finish callback that lets the next state enter.
 */
using UnityEngine;
using System.Collections;

public abstract class UICoroutineState : UIState {

	public override void InternalEnter (UIState preState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		Singleton<UIEventManager>.Instance.StartCoroutine (EnterCoroutine (preState, isBack, onStart, onFinsih, objects));
	}

	IEnumerator EnterCoroutine(UIState preState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		if (onStart != null)
			onStart ();
		Enable = false;
		// PreState is replaced only if the previous state does not already point back here, so
		// returning from B to A keeps A's own PreState instead of linking A and B to each other.
		if (preState != null && preState.PreState != this) {
			PreState = preState;
		}
		Enter (preState, isBack, objects);
		Singleton<UIStateManager>.Instance.NotifyStateChange (preState);
		yield return null;
		Enable = true;
		if (onFinsih != null)
			onFinsih ();
	}

	public override void InternalExit (UIState nextState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		Singleton<UIEventManager>.Instance.StartCoroutine (ExitCoroutine (nextState, isBack, onStart, onFinsih, objects));
	}

	IEnumerator ExitCoroutine(UIState nextState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		if (onStart != null)
			onStart ();
		Enable = false;
		PreExit (nextState, isBack, objects);
		float start = Time.realtimeSinceStartup;
		// realtimeSinceStartup ignores Time.timeScale, so this wait still ends when timeScale is
		// 0.
		while (Time.realtimeSinceStartup < start + animTime) {
			yield return null;
		}
		Exit (nextState, isBack, objects);
		Enable = true;
		if (onFinsih != null)
			onFinsih ();
	}

}

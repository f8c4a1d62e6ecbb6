/*
 * Performs the same enter and exit steps as the coroutine-based state but synchronously, without
 * PreExit or the animTime wait, so onFinish runs before InternalEnter or InternalExit returns.
 */
using UnityEngine;

public abstract class UINormalState : UIState {

    public override void InternalEnter (UIState preState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		if (onStart != null)
			onStart ();
		Enable = false;
		if (preState != null && preState.PreState != this) {
			PreState = preState;
		}
		Enter (preState, isBack, objects);
		Singleton<UIStateManager>.Instance.NotifyStateChange (preState);
		Enable = true;
		if (onFinsih != null)
			onFinsih ();
	}

	public override void InternalExit (UIState nextState, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects)
	{
		if (onStart != null)
			onStart ();
		
		Enable = false;
		Exit (nextState, isBack, objects);
		Enable = true;
		if (onFinsih != null)
			onFinsih ();
	}
}

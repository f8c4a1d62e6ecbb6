/*
 * Base for screens driven by UIStateManager: the manager calls InternalEnter and InternalExit,
 * which subclasses build around the abstract Enter and Exit, keeping Enable false during a
 * transition so the manager refuses new moves. PreState is the link BackState follows, and Key
 * names the state in the manager's lookup.
 */
using UnityEngine;

public abstract class UIState : MonoBehaviour {

	private UIState preState;
	private UIState nextState;

	public virtual UIState PreState { get { return preState; } set { preState = value; } }
	public virtual UIState NextState{ get { return nextState; } set { nextState = value; } }

	/// <summary>
	/// Seconds the coroutine-based exit waits between PreExit and Exit.
	/// </summary>
	protected float animTime = 0.2f;

	protected bool isEnable = true;
	public virtual bool Enable { get { return isEnable; } set { isEnable = value; } }

	public abstract string Key ();
	public abstract void Enter (UIState preState, bool isBack ,params object[] objects);
	public abstract void Exit (UIState nextState, bool isBack, params object[] objects);


	public virtual void PreExit(UIState nextState, bool isBack, params object[] objects) {
	}
	public virtual void PreEnter(UIState state, bool isBack, params object[] objects) {
	}

    public virtual void GoNextState(string name)
    {
        // The cast makes objects a null array rather than an array holding one null.
        Singleton<UIStateManager>.Instance.GoNext(name, (object[])null);
    }

    public virtual void GoNextState(string name, params object[] objects)
    {
        Singleton<UIStateManager>.Instance.GoNext(name, objects);
    }

    public virtual void GoNextState(string name, bool isParallel, params object[] objects)
    {
        Singleton<UIStateManager>.Instance.GoNext(name, isParallel, objects);
    }

    public virtual void BackState(params object[] objects) {
        // if has no previous state , call system back function
        if (PreState == null)
        {
            // The base HandleKeyUp only goes back when PreState exists, so with none this is a
            // no-op unless a subclass overrides HandleKeyUp.
            HandleKeyUp(KeyCode.Escape);
            return;
        }
        // Goes back as a non-parallel move with isBack set, so the current state exits before
        // PreState enters.
        Singleton<UIStateManager>.Instance.GoNext(PreState, false, true, null, null, null, null, objects);
    }

    public abstract void InternalEnter(UIState state, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects);

    public abstract void InternalExit(UIState state, bool isBack, System.Action onStart, System.Action onFinsih, params object[] objects);

    public virtual void HandleKeyUp(KeyCode keyCode)
	{
		if (keyCode == KeyCode.Escape)
		{
			if (PreState != null)
			BackState(null);
		}

	}

	public virtual UIState getCurrentState()
	{
		return Singleton<UIStateManager>.Instance.currentState;
	}

	public string getCurrentStateName()
	{
		return Singleton<UIStateManager>.Instance.currStateName;
	}
}

/*
 * Scripts that the ui and props scenes attach. DemoStateManager logs every UIEventManager event
 * and starts at the Home screen. HomeScreen and DetailScreen register their buttons by id in
 * Awake, then switch screens or open dialogs when clicked. PropsKeys turns key presses into pool
 * and platform calls. Scenes sets every public field here before the objects wake, which Awake
 * depends on.
 */
using UnityEngine;

// The caller's part of the scenes: what a project using the screen/dialog framework writes (a
// state manager and its screens), and the keys that drive the props scene's pool and platform.

public class DemoStateManager : UIStateManager
{
	public override void Init()
	{
		// The listener reads currStateName when an event arrives, so each log line names the
		// screen that was current at that moment.
		Singleton<UIEventManager>.Instance.RegisterListener(delegate(string name, int id)
		{
			Debug.Log("event " + name + " " + id + " on " + currStateName);
		});
		// This string is the one HomeScreen.Key returns.
		GoNext("Home");
	}

	public override void RunFunction(string taskName, int taskId = -1, params object[] extra)
	{
		Debug.Log("run " + taskName + " " + taskId);
	}
}

public class HomeScreen : UINormalState, OnButtonClickListener
{
	public GameObject buttonNext;

	public GameObject buttonDemo;

	public GameObject buttonGameOver;

	private void Awake()
	{
		// Ids 1, 2 and 3 are the values OnButtonClick branches on.
		GameHelper.InitButtonClickListener(buttonNext, 1, this);
		GameHelper.InitButtonClickListener(buttonDemo, 2, this);
		GameHelper.InitButtonClickListener(buttonGameOver, 3, this);
	}

	public override string Key()
	{
		return "Home";
	}

	public override void Enter(UIState preState, bool isBack, params object[] objects)
	{
		GameHelper.SetActive(this, true);
		Debug.Log("enter Home" + (isBack ? " (back)" : ""));
	}

	public override void Exit(UIState nextState, bool isBack, params object[] objects)
	{
		GameHelper.SetActive(this, false);
		Debug.Log("exit Home");
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		// Id 1 moves to the Detail screen. Any other id opens a dialog: id 2 the demo dialog,
		// anything else the game over dialog.
		if (buttonId == 1)
		{
			GoNextState("Detail");
		}
		else
		{
			Singleton<UIStateManager>.Instance.ShowDialog(buttonId == 2 ? DialogDemo.DialogName : DialogGameOver.DialogName);
		}
	}
}

public class DetailScreen : UICoroutineState, OnButtonClickListener
{
	public GameObject buttonBack;

	public GameObject buttonEvent;

	private void Awake()
	{
		GameHelper.InitButtonClickListener(buttonBack, 1, this);
		GameHelper.InitButtonClickListener(buttonEvent, 2, this);
	}

	public override string Key()
	{
		return "Detail";
	}

	public override void Enter(UIState preState, bool isBack, params object[] objects)
	{
		GameHelper.SetActive(this, true);
		Debug.Log("enter Detail");
	}

	public override void Exit(UIState nextState, bool isBack, params object[] objects)
	{
		GameHelper.SetActive(this, false);
		Debug.Log("exit Detail" + (isBack ? " (back)" : ""));
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		if (buttonId == 1)
		{
			// Id 1 goes back to the previous screen.
			BackState();
		}
		else
		{
			// Other ids go to UIEventManager along with the button's name, and DemoStateManager's
			// listener is registered there.
			Singleton<UIEventManager>.Instance.HandleEvent(buttonName, buttonId);
		}
	}
}

/// <summary>
/// Space takes an instance from the pool, D disables them all; Return places the platform, A
/// lets it fall, X puts it away.
/// </summary>
public class PropsKeys : MonoBehaviour
{
	public ObjectPooling pool;

	public Platform platform;

	private void Update()
	{
		// The keys are checked in the order Space, D, Return, A, X, so keys pressed in the same
		// frame act in that order.
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// A null instance is logged as none free.
			Debug.Log(pool.GetNextAvailiableInstance() == null ? "pool: none free" : "pool: instance handed out");
		}
		if (Input.GetKeyDown(KeyCode.D))
		{
			pool.DisableAll();
		}
		if (Input.GetKeyDown(KeyCode.Return))
		{
			// The platform is placed 5 units up with size 4 by 0.5 by 1, and is passed null and 0
			// as its first two arguments.
			platform.Initialize(null, 0, new Vector3(0f, 5f, 0f), new Vector3(4f, 0.5f, 1f));
		}
		if (Input.GetKeyDown(KeyCode.A))
		{
			platform.Dismiss();
		}
		if (Input.GetKeyDown(KeyCode.X))
		{
			platform.Disable();
		}
	}
}

/*
 * Minimal dialog whose close button, registered under id 10001, dismisses it; its Key is the
 * static DialogName.
 */
using UnityEngine;

public class DialogDemo : Dialog, OnButtonClickListener
{
	public static string DialogName = "DialogDemo";

	public GameObject buttonClose;

	public override string Key()
	{
		return DialogName;
	}

	public override void Awake()
	{
		base.Awake();
		GameHelper.InitButtonClickListener(buttonClose, 10001, this);
	}

	public override void Init(int panelDepth)
	{
		base.Init(panelDepth);
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		switch (buttonId)
		{
		case 10001:
			Dismiss();
			break;
		}
	}
}

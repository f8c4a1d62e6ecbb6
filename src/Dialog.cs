/*
 * Base class for dialogs: each dialog names itself through Key, and Dismiss hands the closing
 * animation to a DialogDismissListener and tells UIStateManager that the dialog with that key is
 * closing.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(DialogDismissListener))]
public abstract class Dialog : MonoBehaviour
{
	protected DialogDismissListener dialogDismissListener;

	public bool isCancelable = true;

	public abstract string Key();

	public virtual void Awake()
	{
		dialogDismissListener = GetComponent<DialogDismissListener>();
		if (dialogDismissListener == null)
		{
			dialogDismissListener = base.gameObject.AddComponent<DialogDismissListener>();
		}
	}

	public void SetOnFinished(Action del)
	{
		dialogDismissListener.SetOnFinished(del);
	}

	public bool IsDismissing()
	{
		return dialogDismissListener.IsDismissing();
	}

	public void Dismiss()
	{
		if (!dialogDismissListener.IsDismissing())
		{
			// Enabling comes first because OnEnable clears the dismiss flag and restarts the
			// animations; doing it after Dismiss would undo the dismissal.
			dialogDismissListener.enabled = true;
			dialogDismissListener.Dismiss();
			if (Singleton<UIStateManager>.Instance != null)
			{
				Singleton<UIStateManager>.Instance.DismissDialog(Key());
			}
		}
	}

	public virtual void Init(int panelDepth)
	{
	}
}

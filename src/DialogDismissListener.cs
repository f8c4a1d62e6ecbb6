using System;
using UnityEngine;

public class DialogDismissListener : MonoBehaviour
{
	private const float DIALOG_DISMISS_DURATIONX = 0.19f;

	private bool dismiss;

	private float startTime;

	private Action onFinished;

	public void SetOnFinished(Action del)
	{
		onFinished = del;
	}

	/// <summary>
	/// Each enable rewinds and replays child animations forward and clears dismiss, so a reused
	/// dialog opens fresh.
	/// </summary>
	private void OnEnable()
	{
		dismiss = false;
		Animation[] componentsInChildren = base.transform.GetComponentsInChildren<Animation>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			foreach (AnimationState item in componentsInChildren[i])
			{
				item.speed = 1f;
				item.time = 0f;
			}
			componentsInChildren[i].Play();
		}
	}

	public bool IsDismissing()
	{
		return dismiss;
	}

	public void Dismiss()
	{
		if (!dismiss)
		{
			dismiss = true;
			startTime = Time.realtimeSinceStartup;
			Animation[] componentsInChildren = base.transform.GetComponentsInChildren<Animation>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				foreach (AnimationState item in componentsInChildren[i])
				{
					// Plays each animation backwards from its end to close.
					item.speed = -1f;
					item.time = item.length;
				}
				componentsInChildren[i].Play();
			}
		}
	}

	private void Update()
	{
		// Uses real time so the 0.19s close ignores timeScale; deactivating stops Update, so
		// onFinished runs once.
		if (dismiss && Time.realtimeSinceStartup - startTime > 0.19f)
		{
			GameHelper.SetActive(base.gameObject, false);
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}
}

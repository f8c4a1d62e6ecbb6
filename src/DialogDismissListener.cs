/*
 * Plays a dialog's child animations forward when enabled and backward on Dismiss, then deactivates
 * the dialog and runs the finish callback after 0.19 seconds of real time.
 */
using System;
using UnityEngine;

public class DialogDismissListener : MonoBehaviour
{
	private const float DIALOG_DISMISS_DURATION = 0.19f;

	private bool dismiss;

	private float startTime;

	private Action onFinished;

	public void SetOnFinished(Action del)
	{
		onFinished = del;
	}

	private void OnEnable()
	{
		dismiss = false;
		Animation[] animations = base.transform.GetComponentsInChildren<Animation>();
		for (int i = 0; i < animations.Length; i++)
		{
			foreach (AnimationState item in animations[i])
			{
				item.speed = 1f;
				item.time = 0f;
			}
			animations[i].Play();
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
			// Real time is used, so the delay still runs while Time.timeScale is zero.
			startTime = Time.realtimeSinceStartup;
			Animation[] animations = base.transform.GetComponentsInChildren<Animation>();
			for (int i = 0; i < animations.Length; i++)
			{
				foreach (AnimationState item in animations[i])
				{
					item.speed = -1f;
					// Speed -1 starting at the clip's end plays each clip in reverse.
					item.time = item.length;
				}
				animations[i].Play();
			}
		}
	}

	private void Update()
	{
		if (dismiss && Time.realtimeSinceStartup - startTime > DIALOG_DISMISS_DURATION)
		{
			GameHelper.SetActive(base.gameObject, false);
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}
}

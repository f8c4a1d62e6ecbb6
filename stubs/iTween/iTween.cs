// Replaces the iTween tweening library, written from this game's calls (not from the library's
// code): MoveTo with the keys GameHelper.MoveToPosition puts in. It works each frame through the
// engine stand-in: a component added to the target moves it on scaled time, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInOutSine
	}

	/// <summary>
	/// Moves along "path" evenly by distance over "time" after "delay" with "easeType", then sends
	/// "oncomplete" to "oncompletetarget"; other keys are ignored.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Mover m = target.AddComponent<Mover>();
		m.path = args["path"] as Vector3[] ?? new Vector3[] { target.transform.position };
		m.delay = Number(args["delay"], 0f);
		m.time = Number(args["time"], 1f);
		m.ease = args["easeType"] is EaseType ? (EaseType)args["easeType"] : EaseType.linear;
		m.oncomplete = args["oncomplete"] as string;
		m.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float Number(object value, float fallback)
	{
		return value == null ? fallback : Convert.ToSingle(value);
	}

	class Mover : MonoBehaviour
	{
		internal Vector3[] path;
		internal float delay, time, passed;
		internal EaseType ease;
		internal string oncomplete;
		internal GameObject oncompletetarget;

		void Update()
		{
			if (path == null)
			{
				enabled = false;
				Destroy(this);
				return;
			}
			delay -= Time.deltaTime;
			if (delay > 1E-04f)
			{
				return;
			}
			passed += delay < 0f ? Math.Min(-delay, Time.deltaTime) : 0f;
			delay = 0f;
			float t = time > 0f && passed < time - 1E-04f ? passed / time : 1f;
			transform.position = Along(Ease(t));
			if (t < 1f)
			{
				return;
			}
			path = null;
			enabled = false;
			Destroy(this);
			if (!string.IsNullOrEmpty(oncomplete) && oncompletetarget != null)
			{
				oncompletetarget.SendMessage(oncomplete);
			}
		}

		float Ease(float t)
		{
			switch (ease)
			{
				case EaseType.easeInQuad: return t * t;
				case EaseType.easeOutQuad: return t * (2f - t);
				case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				case EaseType.easeInOutSine: return (1f - (float)Math.Cos(Math.PI * t)) / 2f;
				default: return t;
			}
		}

		Vector3 Along(float r)
		{
			float total = 0f;
			for (int i = 1; i < path.Length; i++)
			{
				total += Vector3.Distance(path[i - 1], path[i]);
			}
			float left = r * total;
			for (int i = 1; i < path.Length; i++)
			{
				float length = Vector3.Distance(path[i - 1], path[i]);
				if (left <= length && length > 0f)
				{
					return Vector3.Lerp(path[i - 1], path[i], left / length);
				}
				left -= length;
			}
			return path[path.Length - 1];
		}
	}
}

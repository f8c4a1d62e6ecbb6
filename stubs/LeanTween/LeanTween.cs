// Replaces the LeanTween tweening library, written from this game's calls (not from the library's
// code) and with only the members the game calls. It works each frame through the engine stand-in:
// a hidden updater object, made on first use, moves the tweens in its Update; when it is destroyed
// (as by Player.Quit) every tween is forgotten.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeInOutQuart,
	punch
}

public class LTDescr
{
	public int id;

	/// <summary>
	/// Seconds the tween has run since its delay ended.
	/// </summary>
	public float passed;

	internal GameObject target;
	internal float time, delay;
	internal int legs = 1;
	internal bool pingPong, back, estimated, paused, started, removed;
	internal LeanTweenType ease;
	internal Action begin;
	internal Action<float> apply;
	internal Action<Vector3> onUpdateVector;
	internal Action<Color, object> onUpdateColor;
	internal object onUpdateParam;
	internal Action onComplete;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setLoopCount(int loops) { legs = loops < 0 ? -1 : loops; pingPong = false; return this; }
	public LTDescr setLoopPingPong(int loops) { legs = loops < 0 ? -1 : loops * 2; pingPong = true; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setEaseInOutQuart() { return setEase(LeanTweenType.easeInOutQuart); }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate) { onUpdateVector = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Color, object> onUpdate) { onUpdateColor = onUpdate; return this; }
	public LTDescr setOnUpdateParam(object param) { onUpdateParam = param; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { estimated = useEstimatedTime; return this; }
	public LTDescr pause() { paused = true; return this; }
	public LTDescr resume() { paused = false; return this; }

	/// <summary>
	/// Starts the tween if it has not started and applies the value for the current passed time.
	/// </summary>
	public LTDescr updateNow()
	{
		if (!started)
		{
			started = true;
			begin();
		}
		float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		apply(Ease(back ? 1f - t : t));
		return this;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInOutQuart:
				return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (1f - t) * (1f - t) * (1f - t) * (1f - t);
			case LeanTweenType.punch:
				return (float)Math.Sin(Math.PI * t);
			default:
				return t;
		}
	}

	/// <summary>
	/// One frame: the delay, then the clock; at a leg's end it loops, turns back or completes.
	/// </summary>
	internal void Step()
	{
		float dt = estimated ? Time.unscaledDeltaTime : Time.deltaTime;
		if (paused)
		{
			return;
		}
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 1E-04f)
			{
				return;
			}
			dt = Math.Max(-delay, 0f);
			delay = 0f;
		}
		// Sums of 1/60 fall just short of whole seconds: a hair short counts as the end.
		passed += dt;
		passed = passed < time && passed > time - 1E-04f ? time : passed;
		updateNow();
		if (removed || passed < time)
		{
			return;
		}
		if (legs < 0 || --legs > 0)
		{
			passed = time > 0f ? passed - time : 0f;
			back = pingPong && !back;
			return;
		}
		LeanTween.Remove(this);
		if (onComplete != null)
		{
			onComplete();
		}
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static int capacity = 400;
	static int lastId;
	static Updater updater;

	class Updater : MonoBehaviour
	{
		void Update()
		{
			foreach (LTDescr d in tweens.ToArray())
			{
				if (d.removed)
				{
					continue;
				}
				if (!ReferenceEquals(d.target, null) && d.target == null)
				{
					Remove(d);
					continue;
				}
				d.Step();
			}
		}

		void OnDestroy()
		{
			if (ReferenceEquals(updater, this))
			{
				Forget();
			}
		}
	}

	static void Forget()
	{
		foreach (LTDescr d in tweens)
		{
			d.removed = true;
		}
		tweens.Clear();
		updater = null;
	}

	public static void init()
	{
		init(400);
	}

	public static void init(int maxSimultaneousTweens)
	{
		capacity = maxSimultaneousTweens;
		Ensure();
	}

	static void Ensure()
	{
		if (updater == null)
		{
			Forget();
			updater = new GameObject("~LeanTween").AddComponent<Updater>();
		}
	}

	static LTDescr Add(GameObject target, float time, Action begin, Action<float> apply)
	{
		Ensure();
		if (tweens.Count >= capacity)
		{
			Debug.LogError("LeanTween: more than " + capacity + " tweens at once; raise the limit with LeanTween.init(max)");
		}
		LTDescr d = new LTDescr();
		d.id = ++lastId;
		d.target = target;
		d.time = time;
		d.begin = begin;
		d.apply = apply;
		tweens.Add(d);
		return d;
	}

	internal static void Remove(LTDescr d)
	{
		d.removed = true;
		tweens.Remove(d);
	}

	/// <summary>
	/// Tweens the position or local scale: all of it (axis -1) or one axis (0, 1, 2).
	/// </summary>
	static LTDescr Vector(GameObject go, bool scale, int axis, Vector3 to, float time)
	{
		Transform t = go.transform;
		Vector3 from = Vector3.zero;
		LTDescr d = null;
		d = Add(go, time, () => from = scale ? t.localScale : t.position, (float r) =>
		{
			Vector3 v = from + (Pick(to, from, axis) - from) * r;
			v = Pick(v, scale ? t.localScale : t.position, axis);
			if (scale)
			{
				t.localScale = v;
			}
			else
			{
				t.position = v;
			}
			if (d.onUpdateVector != null)
			{
				d.onUpdateVector(v);
			}
		});
		return d;
	}

	static Vector3 Pick(Vector3 v, Vector3 rest, int axis)
	{
		return axis < 0 ? v : new Vector3(axis == 0 ? v.x : rest.x, axis == 1 ? v.y : rest.y, axis == 2 ? v.z : rest.z);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Vector(gameObject, false, -1, to, time); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return Vector(gameObject, false, 0, Vector3.one * to, time); }
	public static LTDescr scaleX(GameObject gameObject, float to, float time) { return Vector(gameObject, true, 0, Vector3.one * to, time); }
	public static LTDescr scaleY(GameObject gameObject, float to, float time) { return Vector(gameObject, true, 1, Vector3.one * to, time); }
	public static LTDescr scaleZ(GameObject gameObject, float to, float time) { return Vector(gameObject, true, 2, Vector3.one * to, time); }

	/// <summary>
	/// Turns the local rotation by up to add degrees around the axis, from its rotation at the start.
	/// </summary>
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform t = gameObject.transform;
		Quaternion from = Quaternion.identity;
		return Add(gameObject, time, () => from = t.localRotation, (float r) => t.localRotation = from * Quaternion.AngleAxis(add * r, axis));
	}

	public static LTDescr value(GameObject gameObject, Color from, Color to, float time)
	{
		LTDescr d = null;
		d = Add(gameObject, time, () => { }, (float r) =>
		{
			if (d.onUpdateColor != null)
			{
				d.onUpdateColor(Color.Lerp(from, to, r), d.onUpdateParam);
			}
		});
		return d;
	}

	/// <summary>
	/// Removes every tween; no callbacks run.
	/// </summary>
	public static void cancelAll()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			Remove(d);
		}
	}

	public static void pause(int id)
	{
		LTDescr d = tweens.Find((LTDescr x) => x.id == id);
		if (d != null)
		{
			d.pause();
		}
	}

	public static void resume(int id)
	{
		LTDescr d = tweens.Find((LTDescr x) => x.id == id);
		if (d != null)
		{
			d.resume();
		}
	}
}

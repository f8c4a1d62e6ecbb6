// A small replacement of DOTween, written from this game's calls, not from DOTween's code. The
// tweens run each frame through the engine stand-in: a hidden "[DOTween]" object whose Update
// advances them. A tween starts from its target's value when it starts (after its delay).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate void TweenCallback<in T>(T value);

	public enum Ease
	{
		Linear,
		InOutSine,
		OutQuad,
		InOutQuad
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
		Incremental
	}

	public enum RotateMode
	{
		FastBeyond360
	}

	public abstract class Tween
	{
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal TweenCallback onStepComplete;
		internal bool killed;
		internal bool unscaled;
		internal Sequence owner;
		internal float seqStart;

		protected float duration;

		float elapsed;
		float position;
		int loopsDone;
		bool begun;
		bool rendered;

		internal Tween()
		{
			DOTween.Add(this);
		}

		/// <summary>
		/// The time of all the loops (after the delay); for ever when the loops are -1.
		/// </summary>
		float Full { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

		internal float Span { get { return delay + Full; } }

		public void Kill(bool complete = false)
		{
			if (!killed && complete && loops >= 0)
			{
				Goto(Span);
			}
			killed = true;
		}

		internal void Advance(float deltaTime)
		{
			Goto(elapsed + deltaTime);
			killed |= loopsDone == loops;
		}

		int Loop(float t)
		{
			int loop = duration > 0f ? (int)(t / duration + 1E-05f) : loops;
			return loops >= 0 ? Math.Min(loop, loops) : loop;
		}

		/// <summary>
		/// Puts the tween at a time counted from its creation (delay included). Moving forward fires
		/// OnStepComplete at each loop's end and OnComplete at the last; moving back (inside a
		/// sequence) only renders.
		/// </summary>
		internal void Goto(float time)
		{
			elapsed = time;
			float t = time - delay;
			if (killed || (!begun && t < 0f))
			{
				return;
			}
			if (!begun)
			{
				begun = true;
				Begin();
			}
			t = Mathf.Clamp(t, 0f, Full);
			if (Full - t < 1E-04f)
			{
				t = Full;
			}
			if (rendered && t == position)
			{
				return;
			}
			rendered = true;
			if (t < position)
			{
				position = t;
				loopsDone = Loop(t);
				RenderLoop(loopsDone, t - loopsDone * duration);
				return;
			}
			int reached = Loop(t);
			while (loopsDone < reached)
			{
				position = (loopsDone + 1) * duration;
				RenderLoop(loopsDone, duration);
				loopsDone++;
				Fire(onStepComplete);
				if (killed)
				{
					return;
				}
				if (loopsDone == loops)
				{
					Fire(onComplete);
					return;
				}
			}
			position = t;
			RenderLoop(reached, t - reached * duration);
		}

		void RenderLoop(int loop, float local)
		{
			float x = duration > 0f ? Mathf.Clamp01(local / duration) : 1f;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
			{
				x = 1f - x;
			}
			Render(x <= 0f ? 0f : x >= 1f ? 1f : Evaluate(ease, x), loopType == LoopType.Incremental ? loop : 0);
		}

		static void Fire(TweenCallback callback)
		{
			if (callback != null)
			{
				callback();
			}
		}

		protected abstract void Begin();

		/// <summary>
		/// Shows the eased fraction of a loop; Incremental loops add the whole change once per loop
		/// already done.
		/// </summary>
		protected abstract void Render(float fraction, int increments);

		static float Evaluate(Ease ease, float x)
		{
			switch (ease)
			{
				case Ease.InOutSine: return (1f - (float)Math.Cos(x * Math.PI)) / 2f;
				case Ease.OutQuad: return x * (2f - x);
				case Ease.InOutQuad: return x < 0.5f ? 2f * x * x : 1f - 2f * (1f - x) * (1f - x);
				default: return x;
			}
		}
	}

	/// <summary>
	/// A tween of one value: start captures the target's value and returns the setter of a fraction.
	/// </summary>
	public sealed class Tweener : Tween
	{
		readonly Func<Action<float>> start;

		Action<float> set;

		internal Tweener(float duration, Func<Action<float>> start)
		{
			this.duration = duration;
			this.start = start;
		}

		protected override void Begin()
		{
			set = start();
		}

		protected override void Render(float fraction, int increments)
		{
			set(fraction + increments);
		}
	}

	/// <summary>
	/// A timeline of tweens it owns; its own ease is Linear. Incremental loops replay as Restart.
	/// </summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();

		float lastStart;

		float cursor;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		public Sequence Append(Tween tween)
		{
			return Insert(tween, duration);
		}

		public Sequence Join(Tween tween)
		{
			return Insert(tween, lastStart);
		}

		public Sequence AppendInterval(float interval)
		{
			duration += interval;
			return this;
		}

		Sequence Insert(Tween tween, float at)
		{
			DOTween.active.Remove(tween);
			tween.owner = this;
			tween.loops = Math.Max(tween.loops, 1);
			tween.seqStart = lastStart = at;
			duration = Math.Max(duration, at + tween.Span);
			children.Add(tween);
			return this;
		}

		protected override void Begin()
		{
		}

		/// <summary>
		/// Going back, the later children are put back first.
		/// </summary>
		protected override void Render(float fraction, int increments)
		{
			float p = fraction * duration;
			bool forward = p >= cursor;
			cursor = p;
			for (int i = 0; i < children.Count && !killed; i++)
			{
				Tween child = children[forward ? i : children.Count - 1 - i];
				child.Goto(p - child.seqStart);
			}
		}
	}

	public static class DOTween
	{
		internal static List<Tween> active = new List<Tween>();

		static Updater updater;

		class Updater : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween tween in active.ToArray())
				{
					if (tween.killed || tween.owner != null)
					{
						continue;
					}
					try
					{
						tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
					}
					catch (Exception e)
					{
						Debug.LogError("DOTween: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
					}
				}
				active.RemoveAll((Tween t) => t.killed || t.owner != null);
			}

			/// <summary>
			/// With the updater gone (the scene ended) every tween is forgotten.
			/// </summary>
			void OnDestroy()
			{
				if (ReferenceEquals(updater, this))
				{
					KillAll();
					updater = null;
				}
			}
		}

		internal static void Add(Tween tween)
		{
			if (updater == null)
			{
				KillAll();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<Updater>();
			}
			active.Add(tween);
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static void KillAll()
		{
			foreach (Tween tween in active)
			{
				tween.killed = true;
			}
			active.Clear();
		}
	}

	public static class DOVirtual
	{
		public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
		{
			return new Tweener(duration, () => (float f) => onVirtualUpdate(Mix(from, to, f)));
		}

		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			Tweener tween = new Tweener(delay, () => (float f) => { });
			tween.unscaled = ignoreTimeScale;
			return tween.OnComplete(callback);
		}

		internal static float Mix(float a, float b, float f)
		{
			return f == 1f ? b : a + (b - a) * f;
		}

		internal static Vector3 Mix(Vector3 a, Vector3 b, float f)
		{
			return new Vector3(Mix(a.x, b.x, f), Mix(a.y, b.y, f), Mix(a.z, b.z, f));
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(duration, () =>
			{
				Vector3 from = target.position;
				return (float f) => target.position = DOVirtual.Mix(from, endValue, f);
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(duration, () =>
			{
				Vector3 from = target.localScale;
				return (float f) => target.localScale = DOVirtual.Mix(from, endValue, f);
			});
		}

		/// <summary>
		/// Turns the Euler angles through the whole difference (0 to 450 turns 450 degrees).
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			return new Tweener(duration, () =>
			{
				Vector3 from = target.eulerAngles;
				return (float f) => target.rotation = Quaternion.Euler(DOVirtual.Mix(from, endValue, f));
			});
		}

		/// <summary>
		/// Moves through random offsets up to strength, a new one vibrato times a second, shrinking
		/// to nothing, and ends at the start position.
		/// </summary>
		public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato)
		{
			Tweener tween = new Tweener(duration, () =>
			{
				Vector3 from = target.position;
				int n = Math.Max(2, (int)Math.Round(duration * vibrato));
				Vector3[] points = new Vector3[n + 1];
				for (int i = 1; i < n; i++)
				{
					Vector3 direction = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
					points[i] = direction.normalized * strength * (1f - (float)i / n);
				}
				return (float f) =>
				{
					int i = Mathf.Clamp((int)(f * n), 0, n - 1);
					target.position = f >= 1f ? from : from + Vector3.Lerp(points[i], points[i + 1], f * n - i);
				};
			});
			return tween.SetEase(Ease.Linear);
		}

		public static Tweener DOColor(this Camera target, Color endValue, float duration)
		{
			return new Tweener(duration, () =>
			{
				Color from = target.backgroundColor;
				return (float f) => target.backgroundColor = new Color(DOVirtual.Mix(from.r, endValue.r, f), DOVirtual.Mix(from.g, endValue.g, f), DOVirtual.Mix(from.b, endValue.b, f), DOVirtual.Mix(from.a, endValue.a, f));
			});
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return new Tweener(duration, () =>
			{
				float from = target.alpha;
				return (float f) => target.alpha = DOVirtual.Mix(from, endValue, f);
			});
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetDelay<T>(this T tween, float delay) where T : Tween
		{
			tween.delay = delay;
			return tween;
		}

		public static T SetEase<T>(this T tween, Ease ease) where T : Tween
		{
			tween.ease = ease;
			return tween;
		}

		/// <summary>
		/// -1 loops for ever.
		/// </summary>
		public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
		{
			tween.loops = loops < 0 ? -1 : Math.Max(loops, 1);
			tween.loopType = loopType;
			return tween;
		}

		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}

		public static T OnStepComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onStepComplete = action;
			return tween;
		}

		public static T Play<T>(this T tween) where T : Tween
		{
			return tween;
		}
	}
}

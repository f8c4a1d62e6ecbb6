// Stand-in for the Unity player loop: keeps the scene's objects, sends the messages Unity sends
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy,
// OnApplicationQuit), runs coroutines and destroys, and takes the host's taps, keys and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> objects = new List<GameObject>();

		static List<Routine> routines = new List<Routine>();

		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static bool inEndOfFrame;

		public static int frameCount { get; private set; }

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
			public bool endOfFrame;
		}

		/// <summary>
		/// Every object of the scene that is not destroyed, in the order they were made.
		/// </summary>
		public static GameObject[] Objects()
		{
			return objects.ToArray();
		}

		/// <summary>
		/// Runs one frame of 1/60 s: Start, FixedUpdate steps, Update, coroutines, LateUpdate,
		/// OnGUI, end-of-frame coroutines, then the destroys that are due.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.Advance();
			foreach (Behaviour behaviour in LiveBehaviours())
			{
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1E-05f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				SendAll("FixedUpdate");
			}
			SendAll("Update");
			ResumeRoutines(false);
			SendAll("LateUpdate");
			SendAll("OnGUI");
			GUI.click = null;
			inEndOfFrame = true;
			ResumeRoutines(true);
			inEndOfFrame = false;
			foreach (KeyValuePair<Object, float> due in destroys.FindAll((KeyValuePair<Object, float> d) => d.Value <= Time.time))
			{
				destroys.Remove(due);
				DestroyNow(due.Key);
			}
			Input.Clear();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// A key pressed in one frame and released in the next.
		/// </summary>
		public static void Key(KeyCode key)
		{
			Input.Press(key, true);
			Frame();
			Input.Press(key, false);
			Frame();
		}

		/// <summary>
		/// A tap on the object: its EventTriggers, or its nearest parent's, get pointer down, up and
		/// click; then one frame runs.
		/// </summary>
		public static void Tap(GameObject target)
		{
			for (Transform t = target.transform; t != null; t = t.parent)
			{
				List<EventTrigger> triggers = t.gameObject.components.FindAll((Component c) => c is EventTrigger && ((EventTrigger)c).isActiveAndEnabled).ConvertAll((Component c) => (EventTrigger)c);
				if (triggers.Count == 0)
				{
					continue;
				}
				PointerEventData data = new PointerEventData();
				foreach (EventTrigger trigger in triggers)
				{
					trigger.OnPointerDown(data);
					trigger.OnPointerUp(data);
					trigger.OnPointerClick(data);
				}
				break;
			}
			Frame();
		}

		/// <summary>
		/// A click at a screen point (top-left origin), seen by GUI.Button in the next OnGUI pass.
		/// </summary>
		public static void Click(float x, float y)
		{
			GUI.click = new Vector2(x, y);
			Frame();
		}

		/// <summary>
		/// Ends the scene: OnApplicationQuit to every behaviour, then every object is destroyed and
		/// the clock, input, random numbers and saved settings are read afresh.
		/// </summary>
		public static void Quit()
		{
			SendAll("OnApplicationQuit");
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			frameCount = 0;
			Time.Reset();
			Input.Clear();
			Random.Reset();
			PlayerPrefs.Reload();
		}

		static List<Behaviour> LiveBehaviours()
		{
			List<Behaviour> found = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component component in go.components)
				{
					Behaviour behaviour = component as Behaviour;
					if (behaviour != null && behaviour.live)
					{
						found.Add(behaviour);
					}
				}
			}
			return found;
		}

		static void SendAll(string message)
		{
			foreach (Behaviour behaviour in LiveBehaviours())
			{
				if (behaviour.live && !behaviour.destroyed && (behaviour.started || message == "OnApplicationQuit"))
				{
					Send(behaviour, message);
				}
			}
		}

		/// <summary>
		/// Calls the named message with no arguments, private or public, declared on the type or a
		/// base; an exception is logged and play goes on, as in Unity.
		/// </summary>
		internal static bool Send(Component component, string message)
		{
			Type type = component.GetType();
			string key = type.FullName + ":" + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (method != null)
					{
						break;
					}
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>
		/// Awake once, then OnEnable if enabled; called when the behaviour becomes active.
		/// </summary>
		internal static void Enable(Behaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.live && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.live = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Disable(Behaviour behaviour)
		{
			if (behaviour.live)
			{
				behaviour.live = false;
				Send(behaviour, "OnDisable");
			}
			routines.RemoveAll((Routine r) => r.owner == behaviour);
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				if (component is Behaviour && !component.destroyed)
				{
					Enable((Behaviour)component);
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Activate(go.transform.GetChild(i).gameObject);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				if (component is Behaviour)
				{
					Disable((Behaviour)component);
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Deactivate(go.transform.GetChild(i).gameObject);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			Step(routine);
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll((Routine r) => r.owner == owner);
		}

		/// <summary>
		/// Runs the routine to its next yield: WaitForEndOfFrame wakes it at the end of this frame,
		/// anything else in the next frame.
		/// </summary>
		static void Step(Routine routine)
		{
			routines.Remove(routine);
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
				return;
			}
			if (more)
			{
				routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
				routine.wakeFrame = routine.endOfFrame && !inEndOfFrame ? frameCount : frameCount + 1;
				routines.Add(routine);
			}
		}

		static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.endOfFrame == endOfFrame && routine.wakeFrame <= frameCount && routines.Contains(routine))
				{
					Step(routine);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (obj != null)
			{
				destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = obj as Component;
				if (component == null)
				{
					// An asset such as a texture: it only becomes null.
					obj.destroyed = true;
					return;
				}
				if (component is Transform)
				{
					Debug.LogError("Destroying the Transform of an object is not permitted.");
					return;
				}
				DestroyComponent(component);
				component.gameObject.components.Remove(component);
				return;
			}
			while (go.transform.childCount > 0)
			{
				Transform child = go.transform.GetChild(go.transform.childCount - 1);
				child.Detach();
				DestroyNow(child.gameObject);
			}
			foreach (Component component in go.components.ToArray())
			{
				DestroyComponent(component);
			}
			go.transform.Detach();
			go.destroyed = true;
			objects.Remove(go);
		}

		static void DestroyComponent(Component component)
		{
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null)
			{
				Disable(behaviour);
				if (behaviour.awoken)
				{
					Send(behaviour, "OnDestroy");
				}
			}
			component.destroyed = true;
		}
	}
}

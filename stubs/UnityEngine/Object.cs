// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// no engine runs here; Player calls the messages and keeps the scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Destroyed objects compare equal to null. A GameObject adds itself to Player.objects when
	/// built and keeps its Transform as the first entry of its component list. AddComponent adds
	/// the types a component requires before the component itself. Changes to active or enabled
	/// state go to Player's Activate, Deactivate, Enable and Disable.
	/// </summary>
	public class Object
	{
		string objectName;

		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, (Transform t) =>
			{
				t.position = position;
				t.rotation = rotation;
			});
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Player.ScheduleDestroy(obj, t);
		}

		/// <summary>
		/// There is one scene, so nothing is ever unloaded by a scene change.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public override string ToString()
		{
			// Gives the short type name, as "Cube (GameObject)", where Unity includes the
			// namespace, as "Cube (UnityEngine.GameObject)".
			return name + " (" + GetType().Name + ")";
		}
	}

	public enum PrimitiveType
	{
		Cube = 3
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(new Transform());
			Player.objects.Add(this);
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			active = value;
			if (value && activeInHierarchy)
			{
				Player.Activate(this);
			}
			else if (wasActive && !value)
			{
				Player.Deactivate(this);
			}
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform)
			{
				if (transform == null)
				{
					components.Add(component);
				}
				else
				{
					components[components.IndexOf(transform)] = component;
				}
				transform = (Transform)component;
				return;
			}
			components.Add(component);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component) && !component.destroyed)
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>
		/// Components of this object and its descendants that are active in the hierarchy.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in t.gameObject.components)
			{
				if (component is T && !component.destroyed)
				{
					found.Add((T)(object)component);
				}
			}
			for (int i = 0; i < t.childCount; i++)
			{
				Collect(t.GetChild(i), found);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that the type requires first; a RectTransform replaces the Transform.
		/// Awake and OnEnable run at once when the object is active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.m_Type0) == null)
				{
					AddComponent(require.m_Type0);
				}
			}
			if (type == typeof(RectTransform))
			{
				return transform as RectTransform ?? transform.ReplaceWith(new RectTransform());
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (activeInHierarchy && component is Behaviour)
			{
				Player.Enable((Behaviour)component);
			}
			return component;
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour && !component.destroyed)
				{
					received |= Player.Send(component, methodName);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			// The cube here gets only a MeshRenderer and a BoxCollider, while Unity's also gets a
			// MeshFilter with the cube mesh.
			return new GameObject(type.ToString(), typeof(MeshRenderer), typeof(BoxCollider));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		internal bool awoken;

		internal bool started;

		/// <summary>
		/// OnEnable has run and OnDisable has not run since: the behaviour gets frame messages.
		/// </summary>
		internal bool live;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (value && gameObject.activeInHierarchy)
				{
					Player.Enable(this);
				}
				else if (!value)
				{
					Player.Disable(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Player.StopCoroutines(this);
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForEndOfFrame
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}

// Stand-in for Unity's Instantiate: copies a GameObject with its children and components. As in
// Unity, the serialized fields are copied (public, of serializable types), with
// references inside the copied hierarchy pointed at the copies and assets such as Material shared;
// other fields keep their initial values. Awake and OnEnable run once the copy is built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			List<KeyValuePair<GameObject, bool>> actives = new List<KeyValuePair<GameObject, bool>>();
			GameObject copy = CopyObject(source, map, actives);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
				}
			}
			if (place != null)
			{
				place(copy.transform);
			}
			foreach (KeyValuePair<GameObject, bool> pair in actives)
			{
				pair.Key.active = pair.Value;
			}
			Player.Activate(copy);
			return map[original];
		}

		static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<GameObject, bool>> actives)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = false;
			actives.Add(new KeyValuePair<GameObject, bool>(copy, source.active));
			map[source] = copy;
			Transform transform = copy.transform;
			if (source.transform is RectTransform)
			{
				transform = copy.AddComponent<RectTransform>();
			}
			transform.localPosition = source.transform.localPosition;
			transform.localRotation = source.transform.localRotation;
			transform.localScale = source.transform.localScale;
			map[source.transform] = transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform) && !component.destroyed)
				{
					Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(clone);
					map[component] = clone;
					if (component is Behaviour)
					{
						((Behaviour)clone).enabled = ((Behaviour)component).enabled;
					}
				}
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				GameObject child = CopyObject(source.transform.GetChild(i).gameObject, map, actives);
				child.transform.SetParent(transform, false);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields are copied here. Unity also copies private fields marked
					// SerializeField; in this stub those fields on the copy keep their initial
					// values.
					bool serialized = field.IsPublic && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsInitOnly;
					if (serialized && IsSerializable(field.FieldType))
					{
						field.SetValue(to, CopyValue(field.GetValue(from), map));
					}
				}
			}
		}

		static bool IsSerializable(Type type)
		{
			if (type.IsArray)
			{
				return IsSerializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializable(type.GetGenericArguments()[0]);
			}
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !type.IsInterface && type != typeof(object) && !type.IsGenericType) || (type.IsValueType && type.Namespace == "UnityEngine");
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			object instance = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, instance, value.GetType(), map);
			return instance;
		}

		class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(Object a, Object b)
			{
				return ReferenceEquals(a, b);
			}

			public int GetHashCode(Object o)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
			}
		}
	}
}

// Stand-in for Unity's Transform and RectTransform: local position, rotation and scale, with the
// world values composed through the parents (translate, rotate, scale).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position, rotation and lossy scale are computed on each read by walking up the
	/// parents, and setting one stores the matching local value. SetParent keeps the world values
	/// and reports activation changes to Player.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;

		List<Transform> children = new List<Transform>();

		Vector3 localPositionValue;

		Quaternion localRotationValue = Quaternion.identity;

		Vector3 localScaleValue = Vector3.one;

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value.Normalized(); }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotationValue.eulerAngles; }
			set { localRotationValue = Quaternion.Euler(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
			set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
			return new Vector3(Divide(p.x, localScaleValue.x), Divide(p.y, localScaleValue.y), Divide(p.z, localScaleValue.z));
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScaleValue = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
			bool isActive = gameObject.activeInHierarchy;
			if (isActive && !wasActive)
			{
				Player.Activate(gameObject);
			}
			else if (wasActive && !isActive)
			{
				Player.Deactivate(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			// Matches only direct children by exact name, where Unity also follows a
			// slash-separated path such as "a/b".
			return children.Find((Transform child) => child.name == name);
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotationValue * Quaternion.Euler(eulers);
		}

		/// <summary>
		/// Puts another transform in this one's place: its values, parent and children.
		/// </summary>
		internal Transform ReplaceWith(Transform other)
		{
			other.localPositionValue = localPositionValue;
			other.localRotationValue = localRotationValue;
			other.localScaleValue = localScaleValue;
			other.parentTransform = parentTransform;
			other.children = children;
			foreach (Transform child in children)
			{
				child.parentTransform = other;
			}
			if (parentTransform != null)
			{
				parentTransform.children[parentTransform.children.IndexOf(this)] = other;
			}
			gameObject.Attach(other);
			destroyed = true;
			return other;
		}

		internal void Detach()
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			// Here this is just the local x and y, while Unity measures it from the anchors'
			// reference point.
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}

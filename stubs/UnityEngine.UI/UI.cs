// Stand-in for Unity's UI components (UnityEngine.UI): they keep their values; nothing is drawn.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		public bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	public class Text : Graphic
	{
		public string text = "";

		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	/// <summary>
	/// Unlike Unity's Button, this stub has no onClick event, so clicking it calls nothing.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	[RequireComponent(typeof(RectTransform))]
	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800f, 600f);

		public float matchWidthOrHeight;
	}
}

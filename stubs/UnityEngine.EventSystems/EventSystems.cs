// Stand-in for Unity's event system (UnityEngine.EventSystems): the host's taps reach an
// EventTrigger's pointer handlers through Player.Tap.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public virtual void OnPointerClick(PointerEventData eventData)
		{
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
		}

		public virtual void OnUpdateSelected(BaseEventData eventData)
		{
		}
	}
}

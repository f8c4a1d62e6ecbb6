/*
 * Forwards clicks on its GameObject to an OnButtonClickListener with the object's name and
 * buttonId, but only while its Button is enabled and interactable.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ButtonClickListener : MonoBehaviour
{
	public OnButtonClickListener buttonClickListener;

	public int buttonId = -1;

	private Button button;

	private void Awake()
	{
		button = GetComponent<Button>();
	}

	private void Start()
	{
		EventTriggerListener.Get(base.gameObject).onClick = OnButtonClick;
	}

	private void OnButtonClick(GameObject go)
	{
		if (button != null && button.enabled && button.interactable && buttonClickListener != null)
		{
			buttonClickListener.OnButtonClick(base.gameObject.name, buttonId);
		}
	}
}

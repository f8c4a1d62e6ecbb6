using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the level list: shows its DataLevelItem and reports a tap to its controller.
/// </summary>
public class ScrollableCell : MonoBehaviour
{
	public Text textLevel;

	public GameObject lockMark;

	public GameObject passMark;

	private ScrollableAreaController controller;

	private object dataObject;

	public object DataObject
	{
		get
		{
			return dataObject;
		}
	}

	private void Awake()
	{
		EventTriggerListener.Get(base.gameObject).onClick = OnClick;
	}

	public void Init(ScrollableAreaController controller, object dataObject)
	{
		this.controller = controller;
		this.dataObject = dataObject;
		DataLevelItem dataLevelItem = dataObject as DataLevelItem;
		if (dataLevelItem != null)
		{
			// Named after its level, so a cell can be found by the level it shows.
			base.gameObject.name = "Level" + dataLevelItem.level;
			textLevel.text = string.Empty + dataLevelItem.level;
			GameHelper.SetActive(lockMark, dataLevelItem.isLocked);
			GameHelper.SetActive(passMark, dataLevelItem.isPassed);
		}
	}

	private void OnClick(GameObject go)
	{
		controller.OnCellClick(this);
	}
}

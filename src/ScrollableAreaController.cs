/*
 * InitializeWithData first sends every shown cell to the pool, then takes one cell per item from
 * the pool or cellPrefab, places it, shows it and hands it its item. Each cell's tap comes back
 * through OnCellClick to the listener set by SetOnItemClickListener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out one cell per data item in a grid under content. Cells of a previous call go back to the
/// pool and are reused before new ones are made from cellPrefab.
/// </summary>
public class ScrollableAreaController : MonoBehaviour
{
	public ScrollableCell cellPrefab;

	public Transform content;

	public int numberOfColumns = 5;

	public float cellWidth = 200f;

	public float cellHeight = 200f;

	private OnItemClickListener onItemClickListener;

	/// <summary>
	/// Shown cells in data order; itemInPoolList holds the hidden ones, and each cell made is in
	/// exactly one of the two.
	/// </summary>
	private LinkedList<GameObject> itemUsingList = new LinkedList<GameObject>();

	private LinkedList<GameObject> itemInPoolList = new LinkedList<GameObject>();

	public void SetOnItemClickListener(OnItemClickListener listener)
	{
		onItemClickListener = listener;
	}

	/// <summary>
	/// Returns the live list itself, so changing it changes which cells are reused.
	/// </summary>
	public LinkedList<GameObject> GetItemUsingList()
	{
		return itemUsingList;
	}

	public LinkedList<GameObject> GetItemInPoolList()
	{
		return itemInPoolList;
	}

	public void InitializeWithData(IList datas)
	{
		// With empty data this leaves every cell hidden in the pool.
		while (itemUsingList.Count > 0)
		{
			GameHelper.SetActive(itemUsingList.First.Value, false);
			itemInPoolList.AddLast(itemUsingList.First.Value);
			itemUsingList.RemoveFirst();
		}
		for (int i = 0; i < datas.Count; i++)
		{
			GameObject item;
			if (itemInPoolList.Count > 0)
			{
				item = itemInPoolList.First.Value;
				itemInPoolList.RemoveFirst();
			}
			else
			{
				item = GameHelper.CreateGameObject(cellPrefab.gameObject, content, cellPrefab.name);
			}
			// Row by row: with 5 columns of width and height 200, item 7 sits at (400, -200).
			item.transform.localPosition = new Vector3(i % numberOfColumns * cellWidth, -(i / numberOfColumns) * cellHeight, 0f);
			GameHelper.SetActive(item, true);
			item.GetComponent<ScrollableCell>().Init(this, datas[i]);
			itemUsingList.AddLast(item);
		}
	}

	public void OnCellClick(ScrollableCell cell)
	{
		// With no listener set, taps are dropped.
		if (onItemClickListener != null)
		{
			onItemClickListener.OnItemClick(cell);
		}
	}
}

/// <summary>
/// Receives the taps on the cells of a ScrollableAreaController.
/// </summary>
public interface OnItemClickListener
{
	void OnItemClick(ScrollableCell cell);
}

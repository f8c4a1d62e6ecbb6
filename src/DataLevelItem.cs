/// <summary>
/// What one cell of the level list shows.
/// </summary>
public class DataLevelItem
{
	public int level;

	public bool isLocked;

	public bool isPassed;

	public override string ToString()
	{
		return "level " + level + (isLocked ? " locked" : "") + (isPassed ? " passed" : "");
	}
}

/*
 * Maps button names to numeric ids and back, filling the name-to-id dictionary lazily on the first
 * lookup; an id is the array index plus 100, so the name at index 2 gets 102.
 */
using System.Collections.Generic;

public class ButtonIds
{
	private static string[] buttonNames = new string[0];

	private static Dictionary<string, int> buttonDict = new Dictionary<string, int>();

	private static bool init = false;

	private const int BUTTON_INDEX_BASE = 100;

	public static int GetButtonId(string buttonName)
	{
		if (buttonName == null)
		{
			return -1;
		}
		if (!init)
		{
			for (int i = 0; i < buttonNames.Length; i++)
			{
				// A duplicate name would make Add throw.
				buttonDict.Add(buttonNames[i], i + BUTTON_INDEX_BASE);
			}
			init = true;
		}
		int value = -1;
		return buttonDict.TryGetValue(buttonName, out value) ? value : -1;
	}

	public static string GetButtonName(int buttonIndex)
	{
		buttonIndex -= BUTTON_INDEX_BASE;
		if (buttonIndex < 0 || buttonIndex >= buttonNames.Length)
		{
			return null;
		}
		return buttonNames[buttonIndex];
	}
}

/*
 * Static accessors over PlayerPrefs for the current level, the highest level passed, the diamond
 * count and per-level pass flags, with level values capped at 1200 when read. The unlock limit
 * counts pass flags up to MaxLevelPassed.
 */
using UnityEngine;

public class GameVar
{
	public static int level
	{
		get
		{
			int savedLevel = PlayerPrefs.GetInt("LEVEL", 1);
			if (savedLevel > 1200)
			{
				savedLevel = 1200;
			}
			return savedLevel;
		}
		set
		{
			// The value is stored as given; only the getter applies the 1200 cap.
			PlayerPrefs.SetInt("LEVEL", value);
		}
	}

	public static int MaxLevelPassed
	{
		get
		{
			int maxLevel = PlayerPrefs.GetInt("LEVELMAX", 1);
			if (maxLevel > 1200)
			{
				maxLevel = 1200;
			}
			return maxLevel;
		}
		set
		{
			int maxLevel = PlayerPrefs.GetInt("LEVELMAX", 1);
			// The stored maximum can only rise, so assigning a lower level leaves it unchanged.
			if (value > maxLevel)
			{
				PlayerPrefs.SetInt("LEVELMAX", value);
			}
		}
	}

	public static int Diamond
	{
		get
		{
			return PlayerPrefs.GetInt("DIAMOND", 0);
		}
		set
		{
			PlayerPrefs.SetInt("DIAMOND", value);
		}
	}

	public static void AddMoney(int count)
	{
		// A negative count spends diamonds and the total floors at 0: 5 plus -8 stores 0.
		count += GameVar.Diamond;
		if (count < 0)
		{
			count = 0;
		}
		GameVar.Diamond = count;
	}

	public static void SetLevelPassed(int level)
	{
		PlayerPrefs.SetInt("LEVELPASS" + level, 1);
	}

	public static bool GetLevelPassed(int level)
	{
		return PlayerPrefs.GetInt("LEVELPASS" + level, 0) == 1;
	}

	public static int GetMaxUnlockLevelIndex()
	{
		int maxLevelPassed = GameVar.MaxLevelPassed;
		int num = 0;
		for (int i = 1; i <= maxLevelPassed; i++)
		{
			num += (GameVar.GetLevelPassed(i) ? 1 : 0);
		}
		// Three levels beyond the passed count stay open: with levels 1 and 2 passed the result is
		// 5, and with none it is 3.
		num += 3;
		return Mathf.Clamp(num, 1, 1200);
	}

	public static int GetLevelMax(int level)
	{
		// The stored level (default 0 here) maps to the next multiple of 100 strictly above it,
		// capped at 1200: 99 gives 100, 100 gives 200, and 1150 gives 1200.
		int savedLevel = PlayerPrefs.GetInt("LEVEL");
		int result;
		if (savedLevel < 100)
		{
			result = 100;
		}
		else if (savedLevel < 200)
		{
			result = 200;
		}
		else if (savedLevel < 300)
		{
			result = 300;
		}
		else if (savedLevel < 400)
		{
			result = 400;
		}
		else if (savedLevel < 500)
		{
			result = 500;
		}
		else if (savedLevel < 600)
		{
			result = 600;
		}
		else if (savedLevel < 700)
		{
			result = 700;
		}
		else if (savedLevel < 800)
		{
			result = 800;
		}
		else if (savedLevel < 900)
		{
			result = 900;
		}
		else if (savedLevel < 1000)
		{
			result = 1000;
		}
		else if (savedLevel < 1100)
		{
			result = 1100;
		}
		else
		{
			result = 1200;
		}
		return result;
	}
}

/*
 * Cycles a color by moving one RGB channel at a time between mini and maxi on a 0–255 scale. Init
 * runs on the first Update if it was not called before. It sets the smallest channel to mini,
 * rescales the range tables to mini and maxi, and picks the first of six steps whose ranges hold
 * the color. Update then moves that step's channel at changeSpeed per second, advances to the next
 * step when the channel reaches its bound, and writes the result back to color.
 */
using System;
using UnityEngine;

[Serializable]
public class HSBColorChange
{
	/// <summary>
	/// Step k moves channel colorType[k] (0 red, 1 green, 2 blue) in the direction colorChange[k],
	/// and the six steps repeat in order.
	/// </summary>
	private static int[] colorType = new int[]
	{
		2,
		0,
		1,
		2,
		0,
		1
	};

	private static int[] colorChange = new int[]
	{
		1,
		-1,
		1,
		-1,
		1,
		-1
	};

	/// <summary>
	/// Rows are channels and columns are steps: a color fits step k when each channel lies between
	/// that column's minimum and maximum entries.
	/// </summary>
	private int[,] colorRangeMin = new int[,]
	{
		{
			255,
			128,
			128,
			128,
			128,
			255
		},
		{
			128,
			128,
			128,
			255,
			255,
			128
		},
		{
			128,
			255,
			255,
			128,
			128,
			128
		}
	};

	private int[,] colorRangeMax = new int[,]
	{
		{
			255,
			255,
			128,
			128,
			255,
			255
		},
		{
			128,
			128,
			255,
			255,
			255,
			255
		},
		{
			255,
			255,
			255,
			255,
			128,
			128
		}
	};

	public Color color = default(Color);

	public float changeSpeed;

	public int mini = 128;

	public int maxi = 255;

	private int arrayIndex;

	private bool initialized;

	private float[] rgb = new float[3];

	public void Init()
	{
		this.initialized = true;
		// Channels are truncated to whole 0–255 values, so a red of 0.5 becomes 127.
		this.rgb[0] = (int)(this.color.r * 255f);
		this.rgb[1] = (int)(this.color.g * 255f);
		this.rgb[2] = (int)(this.color.b * 255f);
		// The lowest channel, and any channel tied with it, is set to mini, so a gray or white
		// input starts with all three channels at mini.
		if (this.rgb[0] <= this.rgb[1] && this.rgb[0] <= this.rgb[2])
		{
			if (this.rgb[0] == this.rgb[1])
			{
				this.rgb[1] = this.mini;
			}
			if (this.rgb[0] == this.rgb[2])
			{
				this.rgb[2] = this.mini;
			}
			this.rgb[0] = this.mini;
		}
		else if (this.rgb[1] <= this.rgb[0] && this.rgb[1] <= this.rgb[2])
		{
			if (this.rgb[1] == this.rgb[0])
			{
				this.rgb[0] = this.mini;
			}
			if (this.rgb[1] == this.rgb[2])
			{
				this.rgb[2] = this.mini;
			}
			this.rgb[1] = this.mini;
		}
		else if (this.rgb[2] <= this.rgb[0] && this.rgb[2] <= this.rgb[1])
		{
			if (this.rgb[2] == this.rgb[0])
			{
				this.rgb[0] = this.mini;
			}
			if (this.rgb[2] == this.rgb[1])
			{
				this.rgb[1] = this.mini;
			}
			this.rgb[2] = this.mini;
		}
		// These tables are this instance's own and edited in place, and an entry already moved off
		// 128 or 255 is not remapped again.
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 6; j++)
			{
				if (this.colorRangeMin[i, j] == 128)
				{
					this.colorRangeMin[i, j] = this.mini;
				}
				else if (this.colorRangeMin[i, j] == 255)
				{
					this.colorRangeMin[i, j] = this.maxi;
				}
				if (this.colorRangeMax[i, j] == 128)
				{
					this.colorRangeMax[i, j] = this.mini;
				}
				else if (this.colorRangeMax[i, j] == 255)
				{
					this.colorRangeMax[i, j] = this.maxi;
				}
			}
		}
		this.arrayIndex = 0;
		// If no step fits the color, arrayIndex stays 0.
		for (int k = 0; k < 6; k++)
		{
			if (this.rgb[0] <= this.colorRangeMax[0, k] && this.rgb[0] >= this.colorRangeMin[0, k] && this.rgb[1] <= this.colorRangeMax[1, k] && this.rgb[1] >= this.colorRangeMin[1, k] && this.rgb[2] <= this.colorRangeMax[2, k] && this.rgb[2] >= this.colorRangeMin[2, k])
			{
				this.arrayIndex = k;
				break;
			}
		}
	}

	public void Update()
	{
		if (!this.initialized)
		{
			this.Init();
		}
		// changeSpeed is in 0–255 units per second: at 60 a channel goes from 128 to 255 in about
		// 2.1 seconds.
		this.rgb[HSBColorChange.colorType[this.arrayIndex]] += HSBColorChange.colorChange[this.arrayIndex] * this.changeSpeed * Time.deltaTime;
		if (HSBColorChange.colorChange[this.arrayIndex] < 0f && this.rgb[HSBColorChange.colorType[this.arrayIndex]] <= this.mini)
		{
			// Snapping to the bound keeps one frame's overshoot from carrying into the next step.
			this.rgb[HSBColorChange.colorType[this.arrayIndex]] = this.mini;
			this.arrayIndex++;
			this.arrayIndex %= 6;
		}
		else if (HSBColorChange.colorChange[this.arrayIndex] > 0f && this.rgb[HSBColorChange.colorType[this.arrayIndex]] >= this.maxi)
		{
			this.rgb[HSBColorChange.colorType[this.arrayIndex]] = this.maxi;
			this.arrayIndex++;
			this.arrayIndex %= 6;
		}
		this.color.r = this.rgb[0] / 255f;
		this.color.g = this.rgb[1] / 255f;
		this.color.b = this.rgb[2] / 255f;
	}
}

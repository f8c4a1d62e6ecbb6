/*
 * Static helpers for strings, numeric remapping, time and color formatting; no method keeps state,
 * and ColorToString and StringToColor are a pair where one writes the '#'-separated text the other
 * parses.
 */
using UnityEngine;
using System;

public class GameUtils {

    public GameUtils()
    {
    }



    /*
     * check string is null o empty
     */
    public static bool isNull(string x)
    {
        // A string holding only spaces is not treated as empty here.
        if (x == null || x.Equals(string.Empty))
            return true;
        return false;
    }

    /// <summary>
    /// Clamps ratio between starta and enda, ordering the bounds first so reversed ranges work,
    /// then maps it linearly onto startb..endb: ratio 15 over 10..20 onto 0..100 gives 0.5 and
    /// returns 50, while 25 clamps to 20 and returns 100.
    /// </summary>
    public static float ClampScale(float ratio, float starta, float enda, float startb, float endb)
    {
        if (starta < enda)
            ratio = Mathf.Clamp(ratio, starta, enda);
        else
            ratio = Mathf.Clamp(ratio, enda, starta);
        ratio = (ratio - starta) / (enda - starta);
        return startb + ratio * (endb - startb);
    }

    public static string FormatTimeWithHour(long time)
    {
        // Splits a count of seconds: 3725 gives 1 hour and a remainder of 125, then 2 minutes and
        // 5 seconds, formatted as 01:02:05.
        long hour = time / (60 * 60);
        time = time % (60 * 60);
        long minute = time / (60);
        long second = time % 60;

        return string.Format("{0:D2}", hour) + ":"
            + string.Format("{0:D2}", minute) + ":"
            + string.Format("{0:D2}", second);
    }

    public static string FormatTimeWithMinute(int time)
    {
        // Whole hours are discarded, so 3725 seconds shows as 02:05.
        time = time % (60 * 60);
        int minute = time / 60;
        int second = time % 60;
        return string.Format("{0:D2}", minute) + ":"
            + string.Format("{0:D2}", second);
    }

    public static string GetFloatString(float x)
    {
        // The sign is dropped and the digits are collected in reverse, then flipped; one decimal
        // is appended truncated, not rounded, so -3.78 gives "3.7".
        x = Mathf.Abs(x);
        int tmpInt = (int)x;
        string ss = string.Empty;
        if (tmpInt > 0) {
            while (tmpInt > 0) {
                ss += tmpInt % 10;
                tmpInt /= 10;
            }
            string tmps = string.Empty;
            for (int n = ss.Length - 1; n >= 0; n--)
                tmps += ss[n];
            ss = tmps;
        } else
            ss += '0';
        ss += ".";
        tmpInt = (int)((x - (int)x)*10);
        ss += tmpInt;
        return ss;
    }

    public static int GetNext(int current, int adder, int total)
    {
        // Adding total before the modulo lets a step of -1 wrap: current 0, adder -1, total 5
        // gives 4.
        return (current + adder + total) % total;
    }

    public static long GetTimeNow()
    {
        // DateTime ticks are 100-nanosecond units, so dividing by ten million gives whole seconds
        // of local time.
        return DateTime.Now.Ticks / (10000000);
    }

    public static string ColorToString(Color color)
    {
        // Channels are scaled to 0–255 and truncated, so Color(1, 0.5, 0, 1) becomes
        // "255#127#0#255".
        return string.Empty + (int)(color.r * 255) + "#" + (int)(color.g * 255) + "#" + (int)(color.b * 255) + "#" + (int)(color.a * 255);
    }

    public static Color StringToColor(string str)
    {
        if (str == null || str.Equals(string.Empty))
            return Color.black;
        string[] colors = str.Split('#');
        float r = float.Parse(colors[0]) / 255;
        float g = float.Parse(colors[1]) / 255;
        float b = float.Parse(colors[2]) / 255;
        float a = float.Parse(colors[3]) / 255;
        return new Color(r, g, b, a);
    }
}

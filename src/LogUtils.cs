/*
 * Thin wrappers that send exceptions and errors to Unity's Debug log.
 */
using System;
using UnityEngine;

public class LogUtils {

	public static void w(Exception e)
	{
		Debug.Log(e.Message + "\n" + e.StackTrace);
	}
	
	public static void error(string s)
	{
		Debug.LogError(s);
	}
}

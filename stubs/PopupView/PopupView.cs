// Replaces the phone's native popup plug-in, written from this game's calls: there is no phone,
// so each popup prints the line naming what it shows.
using System;

public static class PopupView
{
	public static void OnRatePopUp()
	{
		Console.WriteLine("[popup] rate popup");
	}

	public static void OnDialogPopUp()
	{
		Console.WriteLine("[popup] dialog popup");
	}
}

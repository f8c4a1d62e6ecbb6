/*
 * Draws two immediate-mode GUI buttons every frame; the first opens the rate popup and the second
 * the dialog popup.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
	public Texture Button0;
	public Texture Button1;

	private void OnGUI()
	{
		if (GUI.Button(new Rect(0f, 44f, 120f, 120f), this.Button0))
		{
			PopupView.OnRatePopUp();
		}
		if (GUI.Button(new Rect(200f, 44f, 120f, 120f), this.Button1))
		{
			PopupView.OnDialogPopUp();
		}
	}
}

/// <summary>
/// Receives the clicks that ButtonClickListener forwards, with the id given at registration.
/// </summary>
public interface OnButtonClickListener
{
	void OnButtonClick(string buttonName, int buttonId);
}

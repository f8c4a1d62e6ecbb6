/*
 * A game-over dialog that registers five buttons with itself in Awake, each under a fixed id, and
 * handles their clicks by that id. Every click first plays the button sound; replay dismisses the
 * dialog, share, rating and more games go to AdHelper, and the last button changes the stored
 * sound preference.
 */
using UnityEngine;

public class DialogGameOver : Dialog, OnButtonClickListener
{
	public GameObject buttonReplay;

	public GameObject buttonShare;

	public GameObject buttonRate;

	public GameObject buttonMoreGames;

	public GameObject buttonSoundBg;

	public static string DialogName = "DialogGameOver";

	public override string Key()
	{
		return DialogGameOver.DialogName;
	}

	public override void Awake()
	{
		base.Awake();
		// The ids given here must match the cases in OnButtonClick; an id with no case there only
		// plays the click sound.
		GameHelper.InitButtonClickListener(this.buttonReplay, 10001, this);
		GameHelper.InitButtonClickListener(this.buttonShare, 10002, this);
		GameHelper.InitButtonClickListener(this.buttonRate, 10003, this);
		GameHelper.InitButtonClickListener(this.buttonMoreGames, 10004, this);
		GameHelper.InitButtonClickListener(this.buttonSoundBg, 10005, this);
	}

	public override void Init(int panelDepth)
	{
		base.Init(panelDepth);
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundIds.SOUND_BUTTON);
		switch (buttonId)
		{
		case 10001:
			this.Dismiss();
			break;
		case 10002:
			AdHelper.ShareImage();
			break;
		case 10003:
			AdHelper.Rating();
			break;
		case 10004:
			AdHelper.ShowMoreGames();
			break;
		case 10005:
			// Music keeps its stored value while sound is inverted, so each press toggles sound
			// alone.
			this.UpdateMusicSound(GamePreferences.Instance.IsMusicOn, !GamePreferences.Instance.IsSoundOn);
			break;
		}
	}

	public void UpdateMusicSound(bool musicOn, bool soundOn)
	{
		GamePreferences.Instance.IsMusicOn = musicOn;
		GamePreferences.Instance.IsSoundOn = soundOn;
	}
}

/*
 * Drives the game's screens through three states, menu, level list and game, switching panels and
 * the banner in ChangeState. Awake routes the wired buttons to OnButtonClick by id and the level
 * list's cells to OnItemClick; Start applies preferences and enters the menu. Clicks move between
 * states, start levels on GameScene, toggle music and sound in GamePreferences and call AdHelper
 * for native features. Update uses a frame counter to hide the native loading screen and request
 * cross-promotion, and maps the back keys to the back button.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour, OnButtonClickListener, OnItemClickListener
{
	public const int STATE_MENU = 1;

	public const int STATE_LEVEL = 2;

	public const int STATE_GAME = 3;

	/// <summary>
	/// Holds -1 until Start calls ChangeState; the back button passes any state other than level or
	/// game to the native side.
	/// </summary>
	public int state = -1;

	public GameObject buttonCamera;

	public GameObject winAnimation;

	public GameObject panelMenuUI;

	public GameObject panelGameUI;

	public GameObject panelLevelUI;

	public GameObject topBar;

	public GameObject buttonPlay;

	public GameObject buttonMoreGame;

	public GameObject buttonShare;

	public GameObject buttonRate;

	public GameObject buttonShop;

	public GameObject buttonHelp;

	public GameObject buttonPre;

	public GameObject buttonNext;

	public GameObject buttonBack;

	public GameObject buttonSound;

	public Image buttonSoundBg;

	public Sprite spriteSoundOn;

	public Sprite spriteSoundOff;

	public GameObject buttonMusic;

	public Image buttonMusicBg;

	public Sprite spriteMusicOn;

	public Sprite spriteMusicOff;

	public GameObject buttonFreeVideoCoin;

	public GameObject panelTutorial;

	public GameObject tutorialHand;

	public GameObject titleSprite;

	public GameObject titleTexture;

	public GameObject gameTouchArea;

	public Text textLevel;

	public Text textDiamond;

	public CanvasGroup textTips;

	public Text textTipsText;

	[HideInInspector]
	public bool gaming;

	[HideInInspector]
	public bool pause;

	public bool isMusicSoundOneButton = true;

	private GameScene gameScene;

	/// <summary>
	/// Stays true until a cross-promotion request succeeds, so Update keeps asking until then.
	/// </summary>
	private bool flag = true;

	public ScrollableAreaController levelScrollView;

	public DialogGameOver dialogGameOver;

	private bool fakeLoadingShowing = true;

	/// <summary>
	/// Frames counted by Update, used as its timer for the loading screen and cross-promotion.
	/// </summary>
	private int frameCount;

	private void Awake()
	{
		// Only one touch is tracked, so a second finger is ignored.
		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;
		gameScene = GetComponent<GameScene>();
		GameHelper.InitButtonClickListener(buttonCamera, Var.BUTTON_ID_CameraChange, this);
		GameHelper.InitButtonClickListener(buttonMusic, Var.BUTTON_ID_MUSIC, this);
		GameHelper.InitButtonClickListener(buttonSound, Var.BUTTON_ID_SOUND, this);
		GameHelper.InitButtonClickListener(buttonMoreGame, Var.BUTTON_ID_MOREGAMES, this);
		GameHelper.InitButtonClickListener(buttonPlay, Var.BUTTON_ID_PLAY, this);
		GameHelper.InitButtonClickListener(buttonBack, Var.BUTTON_ID_BACK, this);
		GameHelper.InitButtonClickListener(buttonHelp, Var.BUTTON_ID_HELP, this);
		GameHelper.InitButtonClickListener(buttonPre, Var.BUTTON_ID_PRE, this);
		GameHelper.InitButtonClickListener(buttonNext, Var.BUTTON_ID_NEXT, this);
		GameHelper.InitButtonClickListener(buttonFreeVideoCoin, Var.BUTTON_ID_FREE_COIN, this);
		GameHelper.InitButtonClickListener(buttonShare, Var.BUTTON_ID_SHARE, this);
		GameHelper.InitButtonClickListener(buttonRate, Var.BUTTON_ID_RATE, this);
		// The play-area tap only shoots while in STATE_GAME.
		GameHelper.InitButtonClickListener(gameTouchArea, Var.BUTTON_GAME_TOUCH_AREA, this);
		// Falls back to the buttons' own Image when no background was assigned, so
		// UpdateMusicSound has something to swap sprites on.
		if (buttonSound != null && buttonSoundBg == null)
		{
			buttonSoundBg = buttonSound.GetComponent<Image>();
		}
		if (buttonMusic != null && buttonMusicBg == null)
		{
			buttonMusicBg = buttonMusic.GetComponent<Image>();
		}
		// The locked-level tip starts hidden; OnItemClick fades it in when coins fall short.
		GameHelper.SetActive(textTips.gameObject, false);
		textTipsText.text = "You need <color=#ff0000>30</color> coins to play this locked level";
		if (levelScrollView != null)
		{
			levelScrollView.SetOnItemClickListener(this);
		}
	}

	private void Start()
	{
		// GlobalDefine.init runs before Init; Init hides the banner, and ChangeState(STATE_MENU)
		// shows it again right after.
		GlobalDefine.init();
		Init();
		SetColor(gameScene.GetRandomBallColor());
		MusicManager.SetMusicOn(GamePreferences.Instance.IsMusicOn);
		ChangeState(STATE_MENU);
	}

	public void OnItemClick(ScrollableCell levelItem)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundIds.SOUND_BUTTON);
		Debug.Log("level item clicked : " + levelItem.DataObject);
		DataLevelItem dataLevelItem = (DataLevelItem)levelItem.DataObject;
		// A locked level costs 30 diamonds: with 45 the player pays and keeps 15; with 20 nothing
		// is spent and only the tip appears.
		if (dataLevelItem.isLocked)
		{
			if (GameVar.Diamond >= 30)
			{
				GameVar.Diamond -= 30;
				ChangeState(STATE_GAME);
				gameScene.StartGame(true, dataLevelItem.level);
			}
			else
			{
				GameHelper.SetActive(textTips.gameObject, true);
				textTips.alpha = 0f;
				// Fades in over 1s, holds 2s, fades out over 1s, about 4s in all; the tip stays
				// active afterwards at alpha 0.
				Sequence sequence = DOTween.Sequence();
				Tweener fadeIn = textTips.DOFade(1f, 1f);
				Tweener fadeOut = textTips.DOFade(0f, 1f);
				sequence.Append(fadeIn);
				sequence.AppendInterval(2f);
				sequence.Append(fadeOut);
				sequence.Play();
			}
		}
		else
		{
			ChangeState(STATE_GAME);
			gameScene.StartGame(true, dataLevelItem.level);
		}
	}

	/// <summary>
	/// Switches panels, banner visibility and the background game for a state: STATE_MENU,
	/// STATE_LEVEL or STATE_GAME.
	/// </summary>
	public void ChangeState(int state)
	{
		this.state = state;
		switch (state)
		{
		case STATE_MENU:
			GameHelper.SetActive(topBar, false);
			GameHelper.SetActive(panelMenuUI, true);
			GameHelper.SetActive(panelLevelUI, false);
			GameHelper.SetActive(panelGameUI, false);
			GameHelper.SetActive(levelScrollView, false);
			panelMenuUI.transform.localScale = Vector3.one;
			panelMenuUI.transform.localPosition = Vector3.zero;
			gameScene.StartGame(false, 1);
			AdHelper.ShowBannerAds();
			break;
		case STATE_LEVEL:
		{
			GameHelper.SetActiveRecursive(topBar, true);
			GameHelper.SetActiveRecursive(panelMenuUI, false);
			GameHelper.SetActiveRecursive(panelLevelUI, true);
			GameHelper.SetActive(buttonPre, false);
			GameHelper.SetActive(buttonNext, false);
			textLevel.text = "LEVELS";
			textLevel.color = Color.white;
			if (textDiamond != null)
			{
				textDiamond.text = string.Empty + GameVar.Diamond;
			}
			SetImageButtonColor(Color.white, buttonBack);
			GameHelper.SetActive(levelScrollView, true);
			gameScene.StartGame(false, 1);
			// Levels 1 to the maximum each get a cell, locked when above the highest unlocked
			// index: with an index of 3, levels 4 and up are locked.
			int levelMax = GameVar.GetLevelMax(GameVar.level);
			int maxUnlockLevelIndex = GameVar.GetMaxUnlockLevelIndex();
			List<DataLevelItem> list = new List<DataLevelItem>();
			for (int i = 1; i <= levelMax; i++)
			{
				DataLevelItem dataLevelItem = new DataLevelItem();
				dataLevelItem.level = i;
				dataLevelItem.isLocked = i > maxUnlockLevelIndex;
				dataLevelItem.isPassed = GameVar.GetLevelPassed(i);
				list.Add(dataLevelItem);
			}
			levelScrollView.InitializeWithData(list);
			AdHelper.HideBannerAds();
			break;
		}
		// OnItemClick enters this state and starts the level on GameScene right after the switch.
		case STATE_GAME:
			GameHelper.SetActiveRecursive(topBar, true);
			GameHelper.SetActiveRecursive(panelMenuUI, false);
			GameHelper.SetActiveRecursive(panelLevelUI, false);
			GameHelper.SetActiveRecursive(panelGameUI, true);
			GameHelper.SetActive(levelScrollView, false);
			AdHelper.HideBannerAds();
			break;
		}
	}

	public int GetState()
	{
		return state;
	}

	public void SetColor(Color color)
	{
		SetImageButtonColor(color, titleSprite);
		SetImageButtonColor(color, buttonPlay);
		SetImageButtonColor(color, buttonRate);
		SetImageButtonColor(color, buttonHelp);
		SetImageButtonColor(color, buttonShare);
		SetImageButtonColor(color, buttonMoreGame);
		SetImageButtonColor(color, buttonSound);
		SetImageButtonColor(color, buttonBack);
		SetImageButtonColor(color, buttonPre);
		SetImageButtonColor(color, buttonNext);
		if (buttonPre != null)
		{
			SetTextColor(color, buttonPre.transform.Find("Text").gameObject);
			SetTextColor(color, buttonNext.transform.Find("Text").gameObject);
		}
		if (textLevel != null)
		{
			SetTextColor(color, textLevel.gameObject);
		}
		if (textDiamond != null)
		{
			SetTextColor(color, textDiamond.gameObject);
		}
		// Pooled cells are recoloured too, so cells scrolled in later show the same colour.
		if (levelScrollView != null)
		{
			LinkedList<GameObject> itemUsingList = levelScrollView.GetItemUsingList();
			foreach (GameObject item in itemUsingList)
			{
				SetImageButtonColor(color, item);
			}
			LinkedList<GameObject> itemInPoolList = levelScrollView.GetItemInPoolList();
			foreach (GameObject item in itemInPoolList)
			{
				SetImageButtonColor(color, item);
			}
		}
	}

	public void SetImageButtonColor(Color color, GameObject go)
	{
		if (go != null)
		{
			Image component = go.GetComponent<Image>();
			if (component)
			{
				component.color = color;
			}
		}
	}

	public void SetTextColor(Color color, GameObject go)
	{
		// The object must carry a Text component.
		if (go != null)
		{
			Text component = go.GetComponent<Text>();
			component.color = color;
		}
	}

	public void SetLevelText(int level)
	{
		if (textDiamond != null)
		{
			textDiamond.text = string.Empty + GameVar.Diamond;
		}
		GameHelper.SetActive(textLevel, true);
		// Shows the level against its maximum, e.g. "5 / 40" when GetLevelMax returns 40.
		textLevel.text = level + " / " + GameVar.GetLevelMax(level);
		GameHelper.SetActive(buttonPre, false);
		GameHelper.SetActive(buttonNext, false);
	}

	public void UpdateMoney(int oldCount, int newCount)
	{
		if (textDiamond != null)
		{
			textDiamond.rectTransform.localScale = Vector3.one;
			// Grows to 1.2x over 0.5s while the count runs, then shrinks back over 0.5s.
			Tweener grow = textDiamond.rectTransform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f);
			Tweener shrink = textDiamond.rectTransform.DOScale(Vector3.one, 0.5f);
			Sequence sequence = DOTween.Sequence();
			sequence.Append(grow);
			sequence.Join(DOVirtual.Float(0f, 1f, 0.5f, delegate(float v)
			{
				// The count is interpolated and truncated: from 10 to 40, it shows 25 at v = 0.5
				// and 37 at v = 0.9.
				textDiamond.text = string.Empty + (int)Mathf.Lerp(oldCount, newCount, v);
			}));
			sequence.Append(shrink);
			sequence.Play();
		}
	}

	private void Update()
	{
		frameCount++;
		// After 100 frames, about 1.7 seconds at the 60 fps target, the native loading screen is
		// hidden once.
		if (fakeLoadingShowing && frameCount > 100)
		{
			fakeLoadingShowing = false;
			AdHelper.HideFakeLoading();
		}
		// From frame 250, while the title is visible, cross-promotion is requested each frame
		// until the activity reports success; the && order means no request is made while the
		// title is hidden.
		if (flag && frameCount > 250 && titleSprite != null && titleSprite.activeInHierarchy && AdHelper.ShowCrossPromote())
		{
			flag = false;
		}
		// Hides the free-coin button when no reward video is available; this method does not show
		// it again.
		if (buttonFreeVideoCoin != null && !AdHelper.isVideoAvailable && buttonFreeVideoCoin.activeInHierarchy)
		{
			GameHelper.SetActive(buttonFreeVideoCoin, false);
		}
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Backspace))
		{
			// Android back (Escape) and Backspace act like the back button.
			OnButtonClick(null, Var.BUTTON_ID_BACK);
		}
	}

	public void Init()
	{
		// Applies stored preferences to the sound buttons and to MusicManager.
		UpdateMusicSound(GamePreferences.Instance.IsMusicOn, GamePreferences.Instance.IsSoundOn);
		GameHelper.SetActive(panelTutorial, false);
		// The game-over dialog starts hidden, which also clears pause.
		ShowDialog(Var.DIALOG_GAMEOVER, false);
		AdHelper.HideBannerAds();
		gaming = true;
		pause = false;
	}

	public void ShowMenuUIOrGameUI(bool showMenuUI)
	{
		Debug.Log("show menu ui or game ui: " + showMenuUI);
		GameHelper.SetActive(buttonPlay, showMenuUI);
		GameHelper.SetActive(buttonMoreGame, showMenuUI);
		GameHelper.SetActive(buttonShare, showMenuUI);
		GameHelper.SetActive(buttonRate, showMenuUI);
		GameHelper.SetActive(buttonHelp, showMenuUI);
		GameHelper.SetActive(buttonSound, showMenuUI);
		GameHelper.SetActive(buttonPre, showMenuUI);
		GameHelper.SetActive(buttonNext, showMenuUI);
		GameHelper.SetActive(titleSprite, showMenuUI);
		GameHelper.SetActive(titleTexture, showMenuUI);
		GameHelper.SetActive(buttonBack, !showMenuUI);
		GameHelper.SetActive(buttonShop, !showMenuUI);
		GameHelper.SetActive(buttonHelp, !showMenuUI);
		if (showMenuUI)
		{
			GameHelper.SetActive(panelTutorial, false);
		}
	}

	public void ShowDialog(int dialogId, bool visible)
	{
		// Only the game-over dialog is handled here; pause follows its visibility.
		if (dialogId == Var.DIALOG_GAMEOVER)
		{
			GameHelper.SetActive(dialogGameOver, visible);
			pause = visible;
		}
	}

	public void UpdateMusicSound(bool musicOn, bool soundOn)
	{
		// Saves both flags before updating the music player and sprites, so preferences and icons
		// stay in step.
		GamePreferences.Instance.IsMusicOn = musicOn;
		GamePreferences.Instance.IsSoundOn = soundOn;
		MusicManager.SetMusicOn(musicOn);
		if (buttonSoundBg != null)
		{
			buttonSoundBg.sprite = soundOn ? spriteSoundOn : spriteSoundOff;
		}
		if (buttonMusicBg != null)
		{
			buttonMusicBg.sprite = musicOn ? spriteMusicOn : spriteMusicOff;
		}
	}

	public void UpdateLevelColor(int level, Color color)
	{
		SetLevelText(level);
		textLevel.color = color;
		SetColor(color);
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundIds.SOUND_BUTTON);
		switch (buttonId)
		{
		case Var.BUTTON_ID_MUSIC:
			// With one combined button, either button flips both flags, so music and sound both on
			// become both off.
			if (isMusicSoundOneButton)
			{
				UpdateMusicSound(!GamePreferences.Instance.IsMusicOn, !GamePreferences.Instance.IsSoundOn);
			}
			else
			{
				UpdateMusicSound(!GamePreferences.Instance.IsMusicOn, GamePreferences.Instance.IsSoundOn);
			}
			break;
		case Var.BUTTON_ID_SOUND:
			if (isMusicSoundOneButton)
			{
				UpdateMusicSound(!GamePreferences.Instance.IsMusicOn, !GamePreferences.Instance.IsSoundOn);
			}
			else
			{
				UpdateMusicSound(GamePreferences.Instance.IsMusicOn, !GamePreferences.Instance.IsSoundOn);
			}
			break;
		case Var.BUTTON_ID_PLAY:
		{
			float duration = 0.1f;
			// Play grows the menu to 2x over 0.3s, slides it off to x=-800 in 0.2s, then opens the
			// level list; ChangeState(STATE_MENU) resets scale and position later.
			panelMenuUI.transform.DOScale(Vector3.one * 2f, duration * 3f).OnComplete(delegate
			{
				panelMenuUI.transform.DOMove(new Vector3(-800f, panelMenuUI.transform.position.y, 0f), 0.2f).OnComplete(delegate
				{
					ChangeState(STATE_LEVEL);
				});
			});
			break;
		}
		case Var.BUTTON_GAME_TOUCH_AREA:
			if (state == STATE_GAME)
			{
				gameScene.ShootBall();
			}
			break;
		// Back steps from the level list to the menu and from the game to the level list; from the
		// menu, or before Start, it goes to the native back handler.
		case Var.BUTTON_ID_BACK:
			if (state == STATE_LEVEL)
			{
				ChangeState(STATE_MENU);
			}
			else if (state == STATE_GAME)
			{
				ChangeState(STATE_LEVEL);
			}
			else
			{
				AdHelper.BackKeyPressed();
			}
			break;
		case Var.BUTTON_ID_SHARE:
			AdHelper.ShareImage();
			break;
		case Var.BUTTON_ID_RATE:
			AdHelper.Rating();
			break;
		case Var.BUTTON_ID_FREE_COIN:
			AdHelper.ShowRewardVideo();
			break;
		case Var.BUTTON_ID_MOREGAMES:
			// The click is recorded in preferences before the native screen opens.
			GamePreferences.Instance.IsMoreGameClicked = true;
			AdHelper.ShowMoreGames();
			break;
		case Var.BUTTON_ID_HELP:
			// Each press toggles the tutorial panel.
			GameHelper.SetActive(panelTutorial, !panelTutorial.activeInHierarchy);
			break;
		}
	}

	public void ShowTutorial(bool visible)
	{
		GameHelper.SetActive(panelTutorial, visible);
	}
}

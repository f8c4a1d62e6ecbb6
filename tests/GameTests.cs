/*
 * Plays the game scene with taps on named objects, key presses and counted frame waits. It then
 * checks the UI state, the GameVar and GamePreferences values, and the "[sound]" and "[activity]"
 * lines in Output. PlayLevel opens a level from the menu, and AssertRingTurns checks that the ring
 * moves. WinByShooting fires each ball where it foresees a clear landing and is also used by
 * GameRuleTests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game scene's jobs, played as the host builds the scene: taps, keys and frames.
/// </summary>
public class GameTests : SceneTest
{
	static GameScene Game { get { return Get<GameScene>("GameScene"); } }

	static UIManager Ui { get { return Get<UIManager>("GameScene"); } }

	/// <summary>
	/// By the 40th frame after Play the level list is showing, as PlayOpensTheLevelList checks, so
	/// the level button can be tapped.
	/// </summary>
	static void PlayLevel(int level)
	{
		Tap("Play");
		Wait(40);
		Tap("Level" + level);
		Wait(2);
	}

	/// <summary>
	/// Shoots when the point where the ball will land is near the middle of the widest gap between
	/// the balls on the ring: the ring's turn over the half second a shot flies is foreseen from its
	/// last frames, and the queue's swing from its last frame. Loses are retried.
	/// </summary>
	internal static void WinByShooting(int frames = 6000)
	{
		// A change of currentLevel marks a win and ends the loop early.
		int level = Game.currentLevel;
		Transform ring = Game.CircleBorder;
		float r = Game.radius;
		float turn = 0f;
		int still = 0;
		int moving = 0;
		for (int frame = 0; frame < frames && Game.currentLevel == level; frame++)
		{
			// The angle and queue x are read before the frame, so turn and swing below are
			// per-frame changes.
			float angle = ring.eulerAngles.z;
			float x = Game.CircleTransform.position.x;
			Player.Frame();
			float lastTurn = turn;
			// Maps the change into −180..180: going from 359° to 1° gives (1−359+540)%360−180 = 2.
			turn = (ring.eulerAngles.z - angle + 540f) % 360f - 180f;
			float swing = Game.CircleTransform.position.x - x;
			// still and moving count the unbroken frames the ring has been resting or turning.
			still = turn == 0f ? still + 1 : 0;
			moving = turn == 0f ? 0 : moving + 1;
			float[] angles = new float[ring.childCount];
			for (int i = 0; i < angles.Length; i++)
			{
				Vector3 offset = ring.GetChild(i).position - ring.position;
				angles[i] = (float)Math.Atan2(offset.y, offset.x);
			}
			Array.Sort(angles);
			float widest = 0f;
			for (int i = 0; i < angles.Length; i++)
			{
				// The last gap wraps round to the first ball plus 2π: angles of −3 and 3 radians
				// give gaps of 6 and about 0.28.
				widest = Math.Max(widest, (i + 1 < angles.Length ? angles[i + 1] : angles[0] + 2f * Mathf.PI) - angles[i]);
			}
			float clearance = float.MaxValue;
			// A shot flies about half a second, so the landing is tried 29, 30 and 31 frames
			// ahead, keeping the smallest distance to any ball.
			for (int step = 29; step <= 31; step++)
			{
				float landingX = Game.CircleTransform.position.x + swing * step - ring.position.x;
				// The ball lands on the ring's lower half. If the swing carries landingX past the
				// radius, the root is NaN, Math.Min keeps it, the clearance test fails, and no
				// shot is fired.
				Vector3 landing = ring.position + new Vector3(landingX, -(float)Math.Sqrt(r * r - landingX * landingX), 0f);
				// Assumes the per-frame turn changes by the same amount each frame, so after n
				// frames the ring has turned turn·n + (turn−lastTurn)·n²/2 degrees.
				Quaternion later = Quaternion.Euler(0f, 0f, turn * step + (turn - lastTurn) * step * step / 2f);
				for (int i = 0; i < ring.childCount; i++)
				{
					clearance = Math.Min(clearance, Vector3.Distance(later * (ring.GetChild(i).position - ring.position) + ring.position, landing));
				}
			}
			// A type-0 ring rests between turns; it may start turning 72 frames into a rest.
			bool foreseen = moving > 2 || (Game.LEVEL.tipoDeNivel == 0 && still > 0 && still < 36);
			// Fires only with no ball in flight and the landing clear of both ten ball radii plus
			// 0.3 and 60% of the chord to the middle of the widest gap. For a gap of π, that
			// second limit is 1.2·r·0.707 ≈ 0.85r.
			if (Game.ballShooting == null && foreseen && clearance > Math.Max(Game.ballRadius * 10f + 0.3f, 1.2f * r * (float)Math.Sin(widest / 4f)))
			{
				Tap("TouchArea");
			}
		}
		// Fails when the frames run out before a win.
		Assert.Equal(level + 1, Game.currentLevel);
	}

	static void AssertRingTurns()
	{
		float angle = Game.CircleBorder.eulerAngles.z;
		Wait(180);
		Assert.NotEqual(angle, Game.CircleBorder.eulerAngles.z);
	}

	[Fact]
	public void StartShowsTheMenuThenHidesLoadingAndAsksForCrossPromotion()
	{
		Load("game");
		Assert.Equal(UIManager.STATE_MENU, Ui.GetState());
		Assert.Null(Find("TopBar"));
		Assert.Contains(Get<Image>("Play").color, Game.ballColor);
		Assert.Equal(Camera.main.backgroundColor, Game.BackgroundColor);
		Assert.Contains("[sound] plays background", Output);
		Assert.Contains("[activity] internalShowAdmob()", Output);
		Assert.Null(Find("FreeCoin"));
		Wait(99);
		Assert.DoesNotContain("internalHideFakeLoading", Output);
		// Loading is hidden exactly on the hundredth frame: not after 99 frames, but after 100.
		Wait(1);
		Assert.Contains("[activity] internalHideFakeLoading()", Output);
		Assert.DoesNotContain("internalCrossPromote", Output);
		Wait(150);
		Assert.Contains("[activity] internalCrossPromote()", Output);
	}

	[Fact]
	public void PlayOpensTheLevelListWithLocksPassMarksAndCoins()
	{
		GameVar.SetLevelPassed(1);
		GameVar.SetLevelPassed(3);
		GameVar.MaxLevelPassed = 3;
		GameVar.Diamond = 7;
		Load("game");
		Tap("Play");
		Wait(20);
		// Part way through the menu animation, the panel is at twice its size, to two decimals.
		Assert.Equal(2f, Find("MenuPanel").transform.localScale.x, 2);
		Wait(20);
		Assert.Equal(UIManager.STATE_LEVEL, Ui.GetState());
		Assert.Equal(100, Get<ScrollableAreaController>("LevelList").GetItemUsingList().Count);
		// With levels 1 and 3 passed and the highest at 3, level 5 is open and 6 is locked.
		Assert.False(Find("Level5").transform.Find("Lock").gameObject.activeSelf);
		Assert.True(Find("Level6").transform.Find("Lock").gameObject.activeSelf);
		Assert.True(Find("Level3").transform.Find("Pass").gameObject.activeSelf);
		Assert.False(Find("Level2").transform.Find("Pass").gameObject.activeSelf);
		Assert.Equal("7", Get<Text>("Coins").text);
		Assert.Equal("LEVELS", Get<Text>("LevelText").text);
	}

	[Fact]
	public void AnUnlockedLevelPlaysWithItsDotsQueueAndColour()
	{
		for (int i = 1; i <= 9; i++)
		{
			GameVar.SetLevelPassed(i);
		}
		GameVar.MaxLevelPassed = 9;
		Load("game");
		PlayLevel(12);
		Assert.Equal(UIManager.STATE_GAME, Ui.GetState());
		Assert.Equal("12 / 100", Get<Text>("LevelText").text);
		Assert.Equal(Game.ballColor[1], Game.BallColor);
		Assert.Equal(new Level(12).numberDotsOnCircle, Game.CircleBorder.childCount);
		Assert.Equal(new[] { "12", "3", "2", "1" }, Array.FindAll(Game.textNumberPool, (Text t) => t.IsActive()).Select((Text t) => t.text));
		AssertRingTurns();
	}

	[Fact]
	public void ALockedLevelCostsThirtyCoinsElseTheTipFadesInAndOut()
	{
		Load("game");
		Tap("Play");
		Wait(40);
		Tap("Level5");
		Assert.Equal(UIManager.STATE_LEVEL, Ui.GetState());
		Wait(60);
		// The tip is fully shown 60 frames after the refused tap and gone by frame 240.
		Assert.Equal(1f, Get<CanvasGroup>("Tip").alpha, 2);
		Wait(180);
		Assert.Equal(0f, Get<CanvasGroup>("Tip").alpha, 2);
		GameVar.Diamond = 30;
		// With exactly 30 coins the tap buys the level and leaves none.
		Tap("Level5");
		Assert.Equal(UIManager.STATE_GAME, Ui.GetState());
		Assert.Equal(5, Game.currentLevel);
		Assert.Equal(0, GameVar.Diamond);
	}

	[Fact]
	public void ATapShootsOneBallAtATimeWhichLandsOnTheRingAndTurnsWithIt()
	{
		Load("game");
		PlayLevel(1);
		Wait(120);
		Tap("TouchArea");
		BallNormal shot = Game.ballShooting;
		Assert.NotNull(shot);
		// The second tap, with a ball still flying, fires nothing, so "fire ball!" is logged once.
		Tap("TouchArea");
		Assert.Equal(1, Count("fire ball!"));
		Wait(40);
		Assert.Null(Game.ballShooting);
		Assert.Equal(Game.CircleBorder, shot.transform.parent);
		// The ball ends on the ring, at the ring's radius from its centre, to two decimals.
		Assert.Equal(Game.radius, Vector3.Distance(shot.transform.position, Game.CircleBorder.position), 2);
		Assert.Contains("[sound] plays shoot", Output);
		Vector3 landed = shot.transform.position;
		Wait(240);
		Assert.NotEqual(landed, shot.transform.position);
	}

	[Fact]
	public void WinningGivesTenCoinsThenOneAndSlidesToTheNextLevel()
	{
		Load("game");
		PlayLevel(1);
		WinByShooting();
		Assert.True(GameVar.GetLevelPassed(1));
		Assert.Equal(10, GameVar.Diamond);
		Assert.Equal("2 / 100", Get<Text>("LevelText").text);
		// Key X passes level 2 at once, worth another 10 coins, as the later check of 20 shows.
		Player.Key(KeyCode.X);
		Assert.True(Find("ResultWin") != null);
		float farthest = 0f;
		for (int i = 0; i < 60; i++)
		{
			Player.Frame();
			farthest = Math.Max(farthest, Math.Abs(Camera.main.transform.position.x));
		}
		// The camera slides more than 40 units aside and is back at 0 within 60 frames.
		Assert.True(farthest > 40f);
		Assert.Equal(0f, Camera.main.transform.position.x, 2);
		Assert.Equal(3, Game.currentLevel);
		Assert.Equal(20, GameVar.Diamond);
		Tap("Back");
		Wait(2);
		Tap("Level2");
		// Passing the already passed level 2 again pays only 1 coin.
		Player.Key(KeyCode.X);
		Assert.Equal(21, GameVar.Diamond);
		Assert.Equal(2, GameVar.MaxLevelPassed);
	}

	[Fact]
	public void TouchingABallLosesThenTheQueueComesBackAndTheRingSpinsAgain()
	{
		Load("game");
		PlayLevel(1);
		// Shooting at once on level 1 hits a ball already on the ring.
		Tap("TouchArea");
		Wait(30);
		Assert.Contains("[sound] plays fail", Output);
		Assert.NotNull(Find("ResultLose"));
		Assert.NotEqual(Vector3.zero, Camera.main.transform.position - new Vector3(0f, -12f, -10f));
		Wait(90);
		Assert.Null(Find("ResultLose"));
		Assert.All(Game.ballShootList, (BallNormal b) => Assert.True(!b.isShooted && b.transform.parent == Game.CircleTransform));
		Assert.Equal(new Level(1).numberDotsOnCircle, Game.CircleBorder.childCount);
		AssertRingTurns();
	}

	[Fact]
	public void AnInterstitialShowsEveryTenPoints()
	{
		Load("game");
		PlayLevel(1);
		// Five passes in a row bring exactly one interstitial, and none before the fifth key.
		for (int win = 1; win <= 5; win++)
		{
			Assert.DoesNotContain("interShowAdmobIntertitial", Output);
			Player.Key(KeyCode.X);
			Wait(60);
		}
		Assert.Equal(1, Count("[activity] interShowAdmobIntertitial()"));
	}

	[Fact]
	public void BackGoesFromGameToListToMenuToTheActivity()
	{
		Load("game");
		PlayLevel(1);
		Tap("Back");
		Assert.Equal(UIManager.STATE_LEVEL, Ui.GetState());
		Player.Key(KeyCode.Escape);
		Assert.Equal(UIManager.STATE_MENU, Ui.GetState());
		// Escape from the list only returns to the menu; Backspace on the menu is handed to the
		// activity.
		Assert.DoesNotContain("BackKeyPressed", Output);
		Player.Key(KeyCode.Backspace);
		Assert.Contains("[activity] BackKeyPressed()", Output);
	}

	[Fact]
	public void MusicAndSoundTogglesAreSavedAcrossARestart()
	{
		Load("game");
		Tap("Music");
		Assert.Contains("[sound] stops background", Output);
		Assert.Equal("music_off", Get<Image>("Music").sprite.name);
		Tap("Sound");
		Assert.Equal("sound_off", Get<Image>("Sound").sprite.name);
		Assert.Equal(2, Count("[sound] plays button"));
		Restart("game");
		Assert.Equal("music_off", Get<Image>("Music").sprite.name);
		Assert.Equal("sound_off", Get<Image>("Sound").sprite.name);
		// Music stays off after the restart, so background has still played once, and turning it
		// on adds the second.
		Assert.Equal(1, Count("[sound] plays background"));
		Tap("Music");
		Assert.Equal(2, Count("[sound] plays background"));
		// Sound is off, so the Music tap plays no button sound.
		Assert.Equal(2, Count("[sound] plays button"));
	}

	[Fact]
	public void HelpShowsAndHidesTheTutorial()
	{
		Load("game");
		PlayLevel(1);
		Tap("Help");
		Assert.NotNull(Find("Tutorial"));
		Tap("Help");
		Assert.Null(Find("Tutorial"));
	}

	[Fact]
	public void ShareSavesAScreenshotAndHandsItToTheActivity()
	{
		Load("game");
		Tap("Share");
		Wait(1);
		// The logged path is taken from the shareImage call so the saved file can be read.
		Match share = Regex.Match(Output, @"\[activity\] shareImage\((.*\.png), an amazing game, 0\)");
		Assert.True(share.Success);
		byte[] png = File.ReadAllBytes(share.Groups[1].Value);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[0..4]);
		Assert.StartsWith(folder, share.Groups[1].Value);
	}

	[Fact]
	public void RateMoreGamesAndTheFreeVideoCoinCallTheActivity()
	{
		AdHelper.isVideoAvailable = true;
		try
		{
			Load("game");
			Tap("Rate");
			Tap("MoreGames");
			Tap("FreeCoin");
		}
		finally
		{
			// The flag is static, so it is reset even if a tap throws, keeping it from other
			// tests.
			AdHelper.isVideoAvailable = false;
		}
		Assert.Contains("[activity] internalRating()", Output);
		Assert.Contains("[activity] internalMoreGames()", Output);
		Assert.Contains("[activity] interShowRewardedVideo()", Output);
		Restart("game");
		Assert.True(GamePreferences.Instance.IsMoreGameClicked);
	}

	[Fact]
	public void TheGameOverDialogsButtonsWorkAndReplayClosesItBackwards()
	{
		Load("game");
		Assert.Null(Find("DialogGameOver"));
		Ui.ShowDialog(Var.DIALOG_GAMEOVER, true);
		Wait(1);
		Assert.True(Ui.pause);
		// The dialog's sound button turns off only sound and leaves music on.
		Tap("DialogSound");
		Assert.False(GamePreferences.Instance.IsSoundOn);
		Assert.True(GamePreferences.Instance.IsMusicOn);
		TapTheGameOverDialogsActivityButtons();
		Tap("DialogReplay");
		AnimationState state = Get<Animation>("DialogGameOver")["DialogIn"];
		// Replay runs the DialogIn clip backwards from part way, and the dialog is gone 12 frames
		// later.
		Assert.Equal(-1f, state.speed);
		Assert.True(state.time < state.length);
		Wait(12);
		Assert.Null(Find("DialogGameOver"));
	}
}

/*
 * Checks the game's rules against the loaded scene: GameVar's money, unlocks and level count, and
 * the Level settings for all 1200 levels. It also checks the collision distance, a private
 * world-number method reached by reflection, and a steady ring spin read from the ring's angle.
 * Each test sets saved state first, then loads the game scene and drives it with taps, keys and
 * frame waits.
 */
using System;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the game's jobs rest on: money, unlocks, the level count, levels, collisions.
/// </summary>
public class GameRuleTests : SceneTest
{
	static GameScene Game { get { return Get<GameScene>("GameScene"); } }

	[Fact]
	public void MoneyFloorsAtZeroAndUnlocksCountPassedLevelsPlusThree()
	{
		GameVar.AddMoney(5);
		// Adding -8 to 5 would give -3, but the balance stops at 0.
		GameVar.AddMoney(-8);
		Assert.Equal(0, GameVar.Diamond);
		Assert.Equal(3, GameVar.GetMaxUnlockLevelIndex());
		GameVar.SetLevelPassed(1);
		GameVar.SetLevelPassed(4);
		GameVar.SetLevelPassed(9);
		GameVar.MaxLevelPassed = 4;
		// The lower value is ignored, as the next assert shows: MaxLevelPassed only rises.
		GameVar.MaxLevelPassed = 2;
		Assert.Equal(4, GameVar.MaxLevelPassed);
		Assert.Equal(5, GameVar.GetMaxUnlockLevelIndex());
		for (int i = 1; i <= 1300; i++)
		{
			GameVar.SetLevelPassed(i);
		}
		// With 1300 levels passed, the unlocked index is capped at 1200.
		GameVar.MaxLevelPassed = 1300;
		Assert.Equal(1200, GameVar.GetMaxUnlockLevelIndex());
	}

	/// <summary>
	/// Each case expects the next hundred strictly above the saved level: 100 gives 200, 1099 gives
	/// 1100.
	/// </summary>
	[Theory]
	[InlineData(0, 100)]
	[InlineData(100, 200)]
	[InlineData(1099, 1100)]
	[InlineData(1150, 1200)]
	public void TheLevelCountIsTheHundredAboveTheSavedLevel(int saved, int max)
	{
		// Zero is left unset, so the first case reads the default level.
		if (saved > 0)
		{
			GameVar.level = saved;
		}
		Assert.Equal(max, GameVar.GetLevelMax(1));
	}

	[Fact]
	public void PlayingPastLevelHundredCountsToTwoHundredAndListsThem()
	{
		for (int i = 1; i <= 99; i++)
		{
			GameVar.SetLevelPassed(i);
		}
		GameVar.MaxLevelPassed = 99;
		Load("game");
		Tap("Play");
		Wait(40);
		Tap("Level100");
		Assert.Equal("100 / 200", Get<Text>("LevelText").text);
		// Key X moves play on to the next level, as the label turning to 101 shows.
		Player.Key(KeyCode.X);
		Wait(60);
		Assert.Equal("101 / 200", Get<Text>("LevelText").text);
		Tap("Back");
		Assert.Equal(200, Get<ScrollableAreaController>("LevelList").GetItemUsingList().Count);
		// After these passes, level 103 is open and 104 is still locked.
		Assert.False(Find("Level103").transform.Find("Lock").gameObject.activeSelf);
		Assert.True(Find("Level104").transform.Find("Lock").gameObject.activeSelf);
	}

	/// <summary>
	/// The balls must fit between the evenly spaced dots: a gap holds as many as can stand a ball's
	/// width (ten times the ball radius) apart on the ring.
	/// </summary>
	[Fact]
	public void EveryLevelFitsThePoolAndTheRingAndBothSpinTypesComeEarly()
	{
		Load("game");
		// A chord of ten ball radii spans an angle of 2·asin(10b/2R) at the centre, so a full turn
		// holds π/asin(10b/2R) such spots. For example, if 10b equals R, asin(0.5) is π/6 and
		// places is 6.
		int places = (int)(Math.PI / Math.Asin(Game.ballRadius * 10f / (2f * Game.radius)));
		for (int i = 1; i <= 1200; i++)
		{
			Level level = new Level(i);
			Assert.InRange(level.numberDotsToCreate, 1, 30);
			Assert.InRange(level.numberDotsOnCircle + level.numberDotsToCreate, 2, 30);
			// Uses integer division: with 30 places and 3 dots each gap has 10 spots, so at most
			// 3·(10−1)/2 = 13 balls are created.
			Assert.True(level.numberDotsToCreate <= level.numberDotsOnCircle * (places / level.numberDotsOnCircle - 1) / 2, "level " + i);
			Assert.True(level.velocidadDisparo > 0f && level.rotateDelay > 0f && level.levelVelocidad > 0f);
			Assert.Contains(level.rotateLoopType, new[] { LoopType.Yoyo, LoopType.Incremental });
		}
		Assert.Equal(0, new Level(1).tipoDeNivel);
		Assert.Equal(1, new Level(3).tipoDeNivel);
		Assert.StartsWith("level 3, type 1, 2 dots, 6 balls", new Level(3).ToString());
	}

	[Fact]
	public void ABallCollidesWithinTenTimesTheBallRadiusOfABallOnTheRing()
	{
		Load("game");
		Tap("Play");
		Wait(40);
		Tap("Level1");
		Transform probe = new GameObject("Probe").transform;
		Vector3 dot = Game.CircleBorder.GetChild(0).position;
		probe.position = dot + new Vector3(Game.ballRadius * 9f, 0f, 0f);
		Assert.True(Game.CheckCollision(probe, Game.ballRadius));
		probe.position = dot + new Vector3(0f, -Game.ballRadius * 11f, 0f);
		Assert.False(Game.CheckCollision(probe, Game.ballRadius));
	}

	[Fact]
	public void ANewWorldIsToldByTheLevelsLastDigits()
	{
		Load("game");
		MethodInfo comprobar = typeof(GameScene).GetMethod("ComprobarNuevoMundo", BindingFlags.Instance | BindingFlags.NonPublic);
		int[] levels = { 45, 99, 200, 30 };
		int[] worlds = { 1, 2, 3, 4 };
		for (int i = 0; i < levels.Length; i++)
		{
			// Invoke returns the result boxed, and Assert.Equal compares it with the boxed
			// expected value through Equals.
			Assert.Equal(worlds[i], comprobar.Invoke(Game, new object[] { levels[i] }));
		}
	}

	/// <summary>
	/// Two half seconds of a type-1 level, the given frames after it starts, turn alike at its own
	/// pace.
	/// </summary>
	static void AssertSteadySpin(int frames)
	{
		Wait(frames);
		float start = Game.CircleBorder.eulerAngles.z;
		Wait(30);
		float half = Game.CircleBorder.eulerAngles.z;
		Wait(30);
		// Adding 360 before the modulo keeps a turn across 0° positive: going from 350° to 10°
		// gives 20.
		float turn = (half - start + 360f) % 360f;
		// A full turn takes levelVelocidad seconds, so 30 frames (half a second) cover
		// 360/levelVelocidad/2 degrees, compared to whole degrees.
		Assert.Equal(360f / new Level(3).levelVelocidad / 2f, turn, 0);
		Assert.Equal(turn, (Game.CircleBorder.eulerAngles.z - half + 360f) % 360f, 0);
	}

	[Fact]
	public void ASteadilySpinningLevelSpinsAloneWhetherPlayedFirstOrAfterAnotherAndCanBeWon()
	{
		Load("game");
		Tap("Play");
		Wait(40);
		Tap("Level3");
		AssertSteadySpin(60);
		Assert.DoesNotContain("Error", Output);
		Tap("Back");
		Tap("Level2");
		Wait(90);
		Player.Key(KeyCode.X);
		Wait(50);
		Assert.Equal(3, Game.currentLevel);
		AssertSteadySpin(480);
		GameTests.WinByShooting();
		Assert.True(GameVar.GetLevelPassed(3));
	}
}

/*
 * Drives scenes through the test base class's loader, simulated input player and captured log
 * output. It checks screen navigation and dialog queueing in ui, popup buttons in Main, tween
 * motion, colour and pausing in the LeanTween scenes, and camera fit, colour shaders, pooling and
 * the platform in props. Each test loads a scene, then alternates input, waits and assertions on
 * objects found by name or on counts of log lines. Restart switches scene partway through a test.
 * Many checks rely on exact wait lengths, so the order of input and waits matters.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The screen/dialog framework (ui), Main's popup buttons, the LeanTween scenes and the props.
/// </summary>
public class OtherSceneTests : SceneTest
{
	static void Escape()
	{
		Player.Key(KeyCode.Escape);
		Wait(15);
	}

	[Fact]
	public void UiScreensGoForwardAndBackAndDialogsFollowEscape()
	{
		Load("ui");
		Tap("Next");
		Assert.NotNull(Find("DetailScreen"));
		Assert.Null(Find("HomeScreen"));
		Tap("Event");
		Assert.Contains("event Event 2 on Detail", Output);
		Tap("Back");
		Wait(15);
		Assert.NotNull(Find("HomeScreen"));
		Tap("Next");
		Escape();
		// The second Escape arrives on Home. The back-entry count staying at 2 shows it causes no
		// further entry.
		Escape();
		Assert.NotNull(Find("HomeScreen"));
		Assert.Equal(2, Count("enter Detail"));
		Assert.Equal(2, Count("enter Home (back)"));
		Tap("ShowDemo");
		// The dialog is still findable 10 waits after Escape and gone 2 later, so its dismissal
		// takes between 10 and 12 waits.
		Player.Key(KeyCode.Escape);
		Wait(10);
		Assert.NotNull(Find("DialogDemo"));
		Wait(2);
		Assert.Null(Find("DialogDemo"));
		Tap("ShowGameOver");
		// The game-over dialog is still present after a full Escape wait.
		Escape();
		Assert.NotNull(Find("DialogGameOver"));
		TapTheGameOverDialogsActivityButtons();
	}

	[Fact]
	public void UiDialogQueueTakesEachDialogOnceAndEscapeGoesToTheTop()
	{
		Load("ui");
		Tap("Next");
		UIStateManager manager = Singleton<UIStateManager>.Instance;
		Dialog demo = manager.ShowDialog("DialogDemo");
		// A second show of an open dialog returns the same instance and logs, rather than queueing
		// a duplicate.
		Assert.Same(demo, manager.ShowDialog("DialogDemo"));
		Assert.Contains("dialog is already showing", Output);
		Wait(1);
		Tap("Close");
		Escape();
		Assert.False(demo.gameObject.activeSelf);
		Assert.Equal("Home", manager.currStateName);
		Tap("Next");
		// With GameOver queued under Demo, the first Escape closes only the top dialog. The second
		// leaves GameOver active and the state at Detail. Only DismissDialog removes GameOver,
		// after which Escape reaches Home.
		Dialog gameOver = manager.ShowDialog("DialogGameOver");
		manager.ShowDialog("DialogDemo");
		Escape();
		Assert.False(demo.gameObject.activeSelf);
		Escape();
		Assert.True(gameOver.gameObject.activeSelf);
		Assert.Equal("Detail", manager.currStateName);
		manager.DismissDialog("DialogGameOver");
		Wait(12);
		Assert.False(gameOver.gameObject.activeSelf);
		Escape();
		Assert.Equal("Home", manager.currStateName);
	}

	[Fact]
	public void UiDismissingALowerDialogKeepsTheTopOneQueued()
	{
		Load("ui");
		Tap("Next");
		UIStateManager manager = Singleton<UIStateManager>.Instance;
		manager.ShowDialog("DialogDemo");
		manager.ShowDialog("DialogGameOver");
		// Removing the lower dialog leaves GameOver on top, so Escape still cannot leave Detail.
		manager.DismissDialog("DialogDemo");
		Wait(12);
		Escape();
		Assert.Equal("Detail", manager.currStateName);
	}

	[Fact]
	public void MainButtonsShowTheirPopups()
	{
		Load("Main");
		// Clicks are screen coordinates. (60,100) and (260,100) open the two popups. (160,100) and
		// (60,10) must open none, so the popup count stays at 2.
		Player.Click(60f, 100f);
		Assert.Contains("[popup] rate popup", Output);
		Player.Click(260f, 100f);
		Assert.Contains("[popup] dialog popup", Output);
		Player.Click(160f, 100f);
		Player.Click(60f, 10f);
		Assert.Equal(2, Count("[popup]"));
	}

	[Fact]
	public void LeanTweenScenesMoveColourAndFinish()
	{
		Load("Testing243");
		Transform cube = Find("Cube1").transform;
		Wait(30);
		// At 30 waits the cube is mid-flight. By 65 it has reached its end position and logged the
		// end callback exactly once.
		Assert.InRange(cube.position.y, 1f, 9f);
		Wait(35);
		Near(new Vector3(0f, 0f, -10f), cube.position);
		Assert.Equal(1, Count("cube1 end pos:(0.0, 0.0, -10.0)"));
		Restart("TestingColorTweening");
		Wait(65);
		// Keeps only the colour tween's update lines. Every line must name obj 2, and the last
		// must be pure green.
		string[] updates = Output.Split('\n').Where((string l) => l.StartsWith("update:")).ToArray();
		Assert.All(updates, (string l) => Assert.EndsWith(" obj:2", l.TrimEnd()));
		Assert.StartsWith("update:RGBA(0.98", updates[0]);
		Assert.StartsWith("update:RGBA(0.000, 1.000, 0.000, 1.000)", updates.Last());
		Restart("TestingMaxTweens");
		Wait(160);
		Assert.Equal(20, Count("finishes Time:0"));
		Assert.All(Player.Objects().Where((GameObject go) => go.name == "Cube"), (GameObject go) => Assert.Equal(100f, go.transform.position.x));
	}

	[Fact]
	public void LeanTweenScenesPauseAndResume()
	{
		Load("TestingIssue");
		Transform mover = Find("TestingIssue").transform;
		Wait(60);
		Near(Vector3.zero, mover.position);
		Player.Key(KeyCode.A);
		Wait(30);
		Assert.InRange(mover.position.x, 10f, 90f);
		Near(Vector3.one * mover.position.x, mover.position);
		Wait(120);
		Near(Vector3.one * 100f, mover.position);
		Restart("TestingIssue2");
		mover = Find("Mover").transform;
		Transform puncher = Find("Puncher").transform;
		float widest = 0f;
		int resumed = 0;
		for (int frame = 1; frame < 1000; frame++)
		{
			// Records the first frame whose output contains "resuming" and then keeps that value.
			// Until then the mover must hold z at 50.
			resumed = resumed > 0 || !Output.Contains("resuming") ? resumed : frame;
			Assert.True(resumed > 0 || Math.Abs(mover.position.z - 50f) < 0.001f);
			Wait(1);
			// Tracks the puncher's peak x scale. The peak must fall between 1.4 and 1.5, and the
			// scale must end back at 1.
			widest = Math.Max(widest, puncher.localScale.x);
		}
		Assert.InRange(resumed, 299, 302);
		Assert.Equal(1, Count("resuming"));
		Near(new Vector3(0f, 0f, 100f), mover.position);
		Assert.InRange(widest, 1.4f, 1.5f);
		Near(Vector3.one, puncher.localScale);
	}

	[Fact]
	public void PropsCameraFitsTheBackgroundsRotatesAndColours()
	{
		// The scale is overridden only while the scene loads, then restored. The inset and the
		// camera width of 14.4 come from the overridden value.
		GlobalDefine.init();
		Vector2 scale = GlobalDefine.screenScale;
		GlobalDefine.screenScale = new Vector2(0.5f, 0.25f);
		Load("props");
		GlobalDefine.screenScale = scale;
		Assert.Equal(new Rect(0f, 0f, 540f, 480f), Get<GUITexture>("Picture").pixelInset);
		Assert.Contains("camera Main Camera: width=14.4", Output);
		Near(new Vector3(1.44f, 1f, 2.56f), Find("PlaneBg").transform.localScale);
		Transform rotater = Find("CircleRotater").transform;
		float angle = rotater.localEulerAngles.z;
		Material material = Get<MeshRenderer>("Background").sharedMaterial;
		Assert.Equal("Custom/ColorChange1", material.shader.name);
		Color fog = material.GetColor("_FogColor");
		Color sky = material.GetColor("_SkyColor");
		Wait(30);
		// 30 waits turn the rotater 5 degrees, compared to one decimal place.
		Assert.Equal(5f, rotater.localEulerAngles.z - angle, 1);
		Assert.Equal(1f, material.GetColor("_FogColor").r);
		Assert.True(material.GetColor("_FogColor").b > fog.b + 0.2f);
		Assert.NotEqual(sky, material.GetColor("_SkyColor"));
		// The object starts inactive so colorChangeA can be set before the component activates.
		// One wait later the fog red channel must be 128/255, about 0.502.
		GameObject ready = new GameObject("Ready");
		ready.SetActive(false);
		Material colourShader = new Material(Shader.Find("Custom/ColorChange1"));
		ready.AddComponent<MeshRenderer>().sharedMaterial = colourShader;
		ready.AddComponent<ColorChangableBackground>().colorChangeA.color = Color.blue;
		ready.SetActive(true);
		Wait(1);
		Assert.Equal(128f / 255f, colourShader.GetColor("_FogColor").r, 3);
	}

	[Fact]
	public void PropsPoolHandsOutThreeAndPlatformFallsAndParks()
	{
		Load("props");
		// Four presses: the pool hands out three instances and reports none free on the fourth. D
		// clears every Spark, after which Space hands one out again.
		for (int i = 0; i < 4; i++)
		{
			Player.Key(KeyCode.Space);
		}
		Assert.Equal(3, Count("pool: instance handed out"));
		Assert.Equal(1, Count("pool: none free"));
		Assert.Equal(3, Player.Objects().Count((GameObject go) => go.name == "Spark" && go.activeInHierarchy));
		Player.Key(KeyCode.D);
		Assert.Null(Find("Spark"));
		Player.Key(KeyCode.Space);
		Assert.Equal(4, Count("pool: instance handed out"));
		Player.Key(KeyCode.Return);
		Transform platform = Find("Platform").transform;
		Near(new Vector3(0f, 5f, 0f), platform.position);
		// After A, the platform keeps falling between waits 10 and 20 and stays above 0. Return
		// puts it back at y 5. X deactivates it and parks it at y -100.
		Player.Key(KeyCode.A);
		Wait(10);
		float y = platform.position.y;
		Wait(10);
		Assert.InRange(platform.position.y, 0f, y - 0.1f);
		Player.Key(KeyCode.Return);
		Wait(10);
		Near(new Vector3(0f, 5f, 0f), platform.position);
		Player.Key(KeyCode.X);
		Assert.False(platform.gameObject.activeSelf);
		Near(new Vector3(0f, -100f, 0f), platform.position);
	}
}

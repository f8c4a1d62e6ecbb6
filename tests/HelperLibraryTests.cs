/*
 * Calls the helper library directly. It covers GameHelper movement, animations, objects and UI
 * points, GameUtils conversions, GlobalDefine and logging, and PlayerPrefsExtend and
 * GamePreferences storage. It also covers the Interpolator's easing and HSBColorChange. Tests that
 * need frames, sound or a camera first load the Main scene, and their waits count 60 frames to a
 * second. Arrival and Saved are small fixtures, and Rgb turns colours into 0–255 vectors for Near.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Ease = Interpolator.EaseType;

/// <summary>
/// The helper library, called directly, inside a scene where it needs frames.
/// </summary>
public class HelperLibraryTests : SceneTest
{
	/// <summary>
	/// Counts how often the "Arrived" message reaches it when the move completes.
	/// </summary>
	public class Arrival : MonoBehaviour
	{
		public int count;

		void Arrived()
		{
			count++;
		}
	}

	/// <summary>
	/// Holds one public field of each kind that PlayerPrefsExtend is checked to save and restore.
	/// </summary>
	public class Saved
	{
		public string text;
		public bool flag;
		public int number;
		public long big;
		public float amount;
		public Color tint;
	}

	static Vector3 Rgb(Color c)
	{
		return new Vector3(c.r, c.g, c.b) * 255f;
	}

	[Fact]
	public void MoveToPositionArrivesAfterDelayAndTimeThenSendsOnComplete()
	{
		Load("Main");
		GameObject go = new GameObject("Mover");
		Arrival arrival = go.AddComponent<Arrival>();
		// A 0.5 s delay, then a 1 s linear move: after 60 frames (one second) it is half way at x
		// = 5. By frame 95, past 1.5 s, it is at 10 and Arrived has run once.
		GameHelper.MoveToPosition(go, Vector3.zero, new Vector3(10f, 0f, 0f), iTween.EaseType.linear, 0.5f, 1f, "Arrived");
		Wait(60);
		Near(new Vector3(5f, 0f, 0f), go.transform.position);
		Assert.Equal(0, arrival.count);
		Wait(35);
		Near(new Vector3(10f, 0f, 0f), go.transform.position);
		Assert.Equal(1, arrival.count);
	}

	[Fact]
	public void UiAnimationsPickTheirClipAtRealTimePace()
	{
		Load("Main");
		Animation a = new GameObject("Panel").AddComponent<Animation>();
		string[] clips = { "UICenterIn", "UICenterIn2", "UICenterOut2", "UICenterOut", "UIBottomIn", "UIBottomOut" };
		foreach (string clip in clips)
		{
			a.AddClip(new AnimationClip { length = 1f }, clip);
		}
		// The time scale is halved, yet 6 frames still advance the clip 0.1 s, so these clips run
		// on real time.
		Time.timeScale = 0.5f;
		for (int i = 0; i < 6; i++)
		{
			// Resets every clip's time so the clip just played is the only one above zero.
			a.states.ForEach((AnimationState s) => s.time = 0f);
			if (i < 4)
			{
				// The second flag picks UICenterIn when going in but UICenterOut2 when going out,
				// matching the clip order above.
				GameHelper.PlayUICenterInOutAnimation(a, i < 2, i % 2 == 0);
			}
			else
			{
				GameHelper.PlayUIBottomInOutAnimation(a, i == 4);
			}
			Wait(6);
			AnimationState played = a.states.Single((AnimationState s) => s.time > 0f);
			Assert.Equal(clips[i], played.name);
			Assert.Equal(0.1f, played.time, 3);
		}
	}

	[Fact]
	public void GameHelperMakesObjectsSoundsAndUiPoints()
	{
		Load("Main");
		Transform parent = new GameObject("Parent").transform;
		parent.position = new Vector3(5f, 5f, 0f);
		parent.localScale = Vector3.one * 2f;
		GameObject prefab = new GameObject("Prefab");
		prefab.transform.localScale = Vector3.one * 3f;
		// Both makers parent to the given transform at its position and reset local scale to one,
		// even though the prefab has scale 3.
		foreach (GameObject made in new[] { GameHelper.CreateGameObject(prefab, parent, "Made"), GameHelper.CreateEmptyGameObject(parent, "Empty") })
		{
			Assert.Same(parent, made.transform.parent);
			Near(parent.position, made.transform.position);
			Near(Vector3.one, made.transform.localScale);
		}
		// Each clip is 4000 samples at 8000 Hz, half a second long. The playing source is still
		// there after 28 frames and destroyed by 32, while the unplayed one stays.
		AudioSource sound = GameHelper.CreateAudioSource(parent, "Sfx", 2f, 0.5f, AudioClip.Create("ding", 4000, 1, 8000, false), false, true, true);
		AudioSource quiet = GameHelper.CreateAudioSource(parent, "Quiet", 2f, 0.5f, AudioClip.Create("hum", 4000, 1, 8000, false), true, false, false);
		Assert.Contains("[sound] plays ding", Output);
		Assert.DoesNotContain("hum", Output);
		Near(parent.position, sound.transform.position);
		Wait(28);
		Assert.True(sound != null);
		Wait(4);
		Assert.True(sound == null);
		Assert.True(quiet != null);
		CanvasScaler scaler = new GameObject("Canvas", typeof(CanvasScaler)).GetComponent<CanvasScaler>();
		scaler.referenceResolution = new Vector2(1080f, 1920f);
		// The point is expected at a quarter of the 1080 by 1920 reference size on both axes.
		Near(new Vector3(270f, 480f, 0f), GameHelper.WorldToUI(scaler, Camera.main, new Vector3(1.40625f, 2.5f, 7f)));
	}

	[Fact]
	public void GameUtilsFormatClampWrapAndConvert()
	{
		Assert.True(GameUtils.isNull(null) && GameUtils.isNull("") && !GameUtils.isNull(" "));
		// 15 is half way from 10 to 20, giving 50; 5 lies beyond the reversed range 20→10 and is
		// held at 100.
		Assert.Equal(50f, GameUtils.ClampScale(15f, 10f, 20f, 0f, 100f));
		Assert.Equal(100f, GameUtils.ClampScale(5f, 20f, 10f, 0f, 100f));
		// 90065 s is 25 h 1 min 5 s, and hours do not wrap at 24; 3725 s is 62 min 5 s, shown as
		// 02:05.
		Assert.Equal("25:01:05", GameUtils.FormatTimeWithHour(90065));
		Assert.Equal("02:05", GameUtils.FormatTimeWithMinute(3725));
		// The sign is dropped and one decimal kept; stepping back from 0 wraps to 4 of 5.
		Assert.Equal("100.2", GameUtils.GetFloatString(-100.25f));
		Assert.Equal(4, GameUtils.GetNext(0, -1, 5));
		Assert.Equal("255#0#0#255", GameUtils.ColorToString(Color.red));
		Near(new Vector3(51f, 102f, 153f), Rgb(GameUtils.StringToColor("51#102#153#255")));
		Assert.Equal(Color.black, GameUtils.StringToColor(null));
	}

	[Fact]
	public void GlobalDefineLogUtilsAndButtonIdsAnswer()
	{
		Load("Main");
		GlobalDefine.init();
		Vector2 scale = GlobalDefine.screenScale;
		Screen.SetResolution(320, 240, true);
		GlobalDefine.init();
		Screen.SetResolution(1080, 1920, true);
		// A second init at another resolution leaves the first screenScale in place.
		Assert.Equal(scale, GlobalDefine.screenScale);
		Assert.False(GlobalDefine.IsSmallPhone() || GlobalDefine.IsGalaxyY());
		LogUtils.w(new InvalidOperationException("boom"));
		LogUtils.error("bad");
		// w with an exception writes no "Error:" line, while error does.
		Assert.DoesNotContain("Error: boom", Output);
		Assert.Contains("Error: bad", Output);
		Assert.Null(ButtonIds.GetButtonName(100));
		Assert.Equal(-1, ButtonIds.GetButtonId(null));
		Assert.Equal(-1, ButtonIds.GetButtonId("Play"));
	}

	[Fact]
	public void PlayerPrefsExtendRoundTripsSupportedFields()
	{
		Saved saved = new Saved { text = "Ann", flag = true, number = 42, big = 7L, amount = 2.5f, tint = new Color(0.2f, 0.4f, 0.6f, 1f) };
		PlayerPrefsExtend.Save("hero", saved);
		Saved back = PlayerPrefsExtend.GetValue<Saved>("hero");
		Assert.Equal(("Ann", true, 42, 7L, 2.5f), (back.text, back.flag, back.number, back.big, back.amount));
		Near(Rgb(saved.tint), Rgb(back.tint));
		Saved none = PlayerPrefsExtend.GetValue<Saved>("nobody");
		// A missing key gives an empty string, false, 0 and black rather than null.
		Assert.Equal(("", false, 0, Color.black), (none.text, none.flag, none.number, none.tint));
		PlayerPrefsExtend.Save("blank", new Saved { number = 5 });
		Saved blank = PlayerPrefsExtend.GetValue<Saved>("blank");
		// A null string is saved and read back as empty.
		Assert.Equal(("", 5), (blank.text, blank.number));
	}

	[Fact]
	public void GamePreferencesKeepMoneyAndKnowTheFirstOpen()
	{
		GamePreferences prefs = GamePreferences.Instance;
		Assert.True(prefs.IsFirstOpen);
		long sale = long.Parse(PlayerPrefs.GetString("timeOnSale"));
		// The sale time is set about two days ahead; 600000000 ticks is 60 s of slack for the time
		// that has passed since.
		Assert.InRange(sale - DateTime.Now.Ticks, GamePreferences.DAY * 2 - 600000000L, GamePreferences.DAY * 2);
		string heard = "";
		prefs.coinAddListener += (int n, bool animate) => heard += "coin " + n + animate;
		prefs.goldAddListener += (int n, bool animate) => heard += " gold " + n + " ";
		prefs.SaveMoney(0, 15);
		prefs.SaveMoney(2, 5);
		prefs.SaveMoney(0, -50);
		// Listeners get the new total, not the change: adding 15 reports 35, so 20 were there
		// before, and −50 takes it to −15.
		Assert.Equal("coin 35True gold 5 coin -15True", heard);
		GamePreferences.Destroy();
		prefs = GamePreferences.Instance;
		Assert.False(prefs.IsFirstOpen);
		Assert.Equal(-15, prefs.GetMoney(0));
		Assert.Equal(5, prefs.GetMoney(1));
		Assert.Equal(sale.ToString(), PlayerPrefs.GetString("timeOnSale"));
		prefs.IsFirstOpen = true;
		PlayerPrefs.SetString("timeOnSale", "soon");
		GamePreferences.Destroy();
		Assert.False(GamePreferences.Instance.IsFirstOpen);
		// An unreadable sale time is replaced with one more than a day ahead.
		Assert.True(long.Parse(PlayerPrefs.GetString("timeOnSale")) > DateTime.Now.Ticks + GamePreferences.DAY);
	}

	static float Eased(Ease type, float t, bool steeper = false)
	{
		Interpolator interpolator = Interpolator.CREATE(type, 0f, 10f, 2f);
		interpolator.steeperCurves = steeper;
		// Updating by t·2 of the 2 s duration makes t the fraction of the way through.
		interpolator.Update(t * 2f);
		return interpolator.Get();
	}

	[Fact]
	public void InterpolatorEasesAndCompletes()
	{
		// 2.929 is 10·(1 − cos 45°), and steeper curves square that fraction, giving 0.858.
		// Ease-out mirrors these values as 7.071 and 9.142.
		Assert.Equal(2.929f, Eased(Ease.EaseIn, 0.5f), 3);
		Assert.Equal(0.858f, Eased(Ease.EaseIn, 0.5f, true), 3);
		Assert.Equal(7.071f, Eased(Ease.EaseOut, 0.5f), 3);
		Assert.Equal(9.142f, Eased(Ease.EaseOut, 0.5f, true), 3);
		Assert.Equal(0.908f, Eased(Ease.EaseInOut, 0.25f), 3);
		Assert.Equal(0.165f, Eased(Ease.EaseInOut, 0.25f, true), 3);
		Assert.Equal(7.656f, Eased(Ease.BounceIn, 0.5f), 3);
		Assert.Equal(2.344f, Eased(Ease.BounceOut, 0.5f), 3);
		Interpolator linear = Interpolator.CREATE(Ease.Linear, 10f, 0f, 1f);
		linear.Update(0.6f);
		Assert.False(linear.IsCompleted());
		Assert.Equal(4f, linear.Get(), 3);
		// The second 0.6 s passes the 1 s end, and the value stops exactly at 0.
		linear.Update(0.6f);
		Assert.True(linear.IsCompleted());
		Assert.Equal(0f, linear.Get());
	}

	[Fact]
	public void InterpolatorCompletesOnlyAtItsEnd()
	{
		Interpolator bounce = Interpolator.CREATE(Ease.BounceIn, 0f, 10f, 1f);
		bounce.Update(0.3636f);
		Assert.False(bounce.IsCompleted());
		Assert.InRange(bounce.Get(), 0f, 10f);
		bounce.SetToEnd();
		Assert.Equal(10f, bounce.Get());
	}

	[Fact]
	public void HsbColourStartsInItsPhaseAndCyclesBack()
	{
		Load("Main");
		HSBColorChange change = new HSBColorChange { color = Color.red, changeSpeed = 127f };
		change.Update();
		// After one update the colour sits at (255, 128, 128) plus 127/60 on blue.
		Near(new Vector3(255f, 128f, 128f + 127f / 60f), Rgb(change.color));
		// At this speed each update moves one whole phase, and six of them return to the start.
		change.changeSpeed = 100000f;
		foreach (Vector3 phase in new[] { new Vector3(255, 128, 255), new Vector3(128, 128, 255), new Vector3(128, 255, 255), new Vector3(128, 255, 128), new Vector3(255, 255, 128), new Vector3(255, 128, 128) })
		{
			change.Update();
			Near(phase, Rgb(change.color));
		}
	}

	[Fact]
	public void EventTriggerListenerReportsItsOwnObject()
	{
		Load("Main");
		GameObject button = new GameObject("Button");
		EventTriggerListener listener = EventTriggerListener.Get(button);
		// A second Get on the same object returns the same listener rather than adding another.
		Assert.Same(listener, EventTriggerListener.Get(button));
		string heard = "";
		listener.onDown = (GameObject go) => heard += "down " + go.name + ";";
		listener.onClick = (GameObject go) => heard += "click " + go.name + ";";
		Player.Tap(button);
		// A tap fires down before click, each with the button itself.
		Assert.Equal("down Button;click Button;", heard);
	}
}

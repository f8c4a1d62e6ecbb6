/*
 * Builds each named scene in code before any script runs. Load resets the shared state, sets the
 * screen size and hands off to a builder. Each builder creates objects through Make, which keeps
 * every root inactive and records it in roots. The builder then fills the public fields of the
 * scripts. Load finally activates the roots in list order, so every reference is set before Awake.
 * Prefabs sit under one holder that is never activated, so they stay asleep and serve only as
 * sources for copies. An unknown name returns false before any object is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as Unity would load it: the objects, their components and the values
/// the Inspector would hold. Roots are built inactive and woken in order at the end, so every field
/// is set before Awake.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This order only affects what Program prints for an unknown name. Load's switch decides what
	/// each name builds.
	/// </summary>
	public static readonly string[] Names = { "game", "ui", "Main", "props", "Testing243", "TestingColorTweening", "TestingIssue", "TestingIssue2", "TestingMaxTweens" };

	/// <summary>
	/// Roots in the order they were made, which is also the order they wake in.
	/// </summary>
	static List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Made by the first Prefab call of a load. Load sets it to null, so each load gets its own
	/// holder.
	/// </summary>
	static Transform prefabs;

	public static bool Load(string scene)
	{
		// Clearing roots means Load's final loop wakes only this scene's roots.
		roots.Clear();
		prefabs = null;
		// Every scene starts at 1080 by 1920. Props sets 720 by 1280 after this call.
		Screen.SetResolution(1080, 1920, true);
		switch (scene)
		{
		case "game":
			Game();
			break;
		case "ui":
			Ui();
			break;
		case "Main":
			Behaviour<Main>("Main");
			break;
		case "props":
			Props();
			break;
		case "Testing243":
			Behaviour<Testing243>("Testing243").cube1 = Cube("Cube1", null);
			break;
		case "TestingColorTweening":
			Behaviour<TestingColorTweening>("TestingColorTweening");
			break;
		case "TestingIssue":
			Cube("TestingIssue", null).AddComponent<TestingIssue>();
			break;
		case "TestingIssue2":
			TestingIssue2 issue2 = Behaviour<TestingIssue2>("TestingIssue2");
			issue2.go = Cube("Mover", null);
			issue2.go2 = Cube("Puncher", null);
			break;
		case "TestingMaxTweens":
			Behaviour<TestingMaxTweens>("TestingMaxTweens");
			break;
		default:
			return false;
		}
		// Each root wakes along with its children, and the next root follows only after that.
		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
		return true;
	}

	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// A root is deactivated at birth, so no script on it or on its children wakes until Load's
		// final loop. Children inherit this through their inactive parent.
		if (parent == null)
		{
			go.SetActive(false);
			roots.Add(go);
		}
		else
		{
			// Passing false keeps the new object's local position, rotation and scale as made,
			// instead of adjusting them to keep its world placement.
			go.transform.SetParent(parent, false);
		}
		foreach (Type type in components)
		{
			// Components are added after the object is placed, so under an inactive root or the
			// prefab holder they wait to wake.
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// A prefab: kept under an inactive holder, so it never wakes; its copies do.
	/// </summary>
	static GameObject Prefab(string name, params Type[] components)
	{
		if (prefabs == null)
		{
			// The holder is inactive and never added to roots, so Load never wakes it.
			prefabs = new GameObject("Prefabs").transform;
			prefabs.gameObject.SetActive(false);
		}
		return Make(name, prefabs, components);
	}

	static T Behaviour<T>(string name) where T : Component
	{
		// Each single-script scene gets a camera 10 units back. The camera is made first, so it
		// wakes before the script.
		Make("Main Camera", null, typeof(Camera)).transform.position = new Vector3(0f, 0f, -10f);
		return Make(name, null, typeof(T)).GetComponent<T>();
	}

	static GameObject Cube(string name, Transform parent)
	{
		GameObject cube = Make(name, parent, typeof(MeshRenderer), typeof(BoxCollider));
		// Each cube gets its own new material, so changing one cube's material leaves the others
		// untouched.
		cube.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		return cube;
	}

	static GameObject Button(string name, Transform parent)
	{
		return Make(name, parent, typeof(Image), typeof(Button));
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, parent, typeof(Text)).GetComponent<Text>();
	}

	static Sprite Sprite(string name)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	static AudioSource Sound(string name, Transform parent)
	{
		AudioSource source = Make(name, parent, typeof(AudioSource)).GetComponent<AudioSource>();
		// 4000 samples at 8000 Hz, one channel and not streamed, give each clip half a second.
		source.clip = AudioClip.Create(name, 4000, 1, 8000, false);
		return source;
	}

	static SoundManager Sounds()
	{
		SoundManager sounds = Make("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>();
		// Both arrays are filled in the same order (button, shoot, fail), so index i of one pairs
		// with index i of the other.
		sounds.soundIds = new SoundIds[] { SoundIds.SOUND_BUTTON, SoundIds.SOUND_SHOOT, SoundIds.SOUND_FAIL };
		sounds.audioSources = new AudioSource[] { Sound("button", sounds.transform), Sound("shoot", sounds.transform), Sound("fail", sounds.transform) };
		return sounds;
	}

	static DialogGameOver GameOverDialog(Transform canvas)
	{
		// The Animation holds one 0.3 second clip named DialogIn.
		GameObject dialog = Make("DialogGameOver", canvas, typeof(DialogGameOver), typeof(Animation));
		AnimationClip clip = new AnimationClip();
		clip.length = 0.3f;
		dialog.GetComponent<Animation>().AddClip(clip, "DialogIn");
		DialogGameOver gameOver = dialog.GetComponent<DialogGameOver>();
		gameOver.buttonReplay = Button("DialogReplay", dialog.transform);
		gameOver.buttonShare = Button("DialogShare", dialog.transform);
		gameOver.buttonRate = Button("DialogRate", dialog.transform);
		gameOver.buttonMoreGames = Button("DialogMoreGames", dialog.transform);
		gameOver.buttonSoundBg = Button("DialogSound", dialog.transform);
		return gameOver;
	}

	/// <summary>
	/// The ring is 8 units across the middle, the queue starts 28 below it, and the camera sees
	/// both; a ball is 1 unit wide (its mesh is 10 times the 0.1 ball scale), which is the distance
	/// GameScene's collision rule uses.
	/// </summary>
	static void Game()
	{
		Camera camera = Make("Main Camera", null, typeof(Camera)).GetComponent<Camera>();
		// With the camera at y -12 and a half height of 24, the view covers y from -36 to 12.
		camera.transform.position = new Vector3(0f, -12f, -10f);
		camera.orthographicSize = 24f;
		Sounds();
		Make("MusicManager", null, typeof(MusicManager), typeof(AudioSource));
		Make("AdHelper", null, typeof(AdHelper));

		GameObject ball = Prefab("Ball", typeof(BallNormal), typeof(LineRenderer));
		ball.GetComponent<LineRenderer>().sharedMaterial = new Material(Shader.Find("Sprites/Default"));
		GameObject ballBody = Make("ball", ball.transform, typeof(MeshRenderer));
		ballBody.transform.localScale = Vector3.one * 10f;
		ballBody.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));

		GameObject center = Make("BallCenter", null, typeof(BallCenter));
		Make("ball", center.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		GameObject border = Make("CircleBorder", null, typeof(MeshRenderer));
		GameObject resultWin = Make("ResultWin", null, typeof(MeshRenderer));
		GameObject resultLose = Make("ResultLose", null, typeof(MeshRenderer));

		// The canvas is scaled against 1080 by 1920, the same size Load sets for the screen.
		Transform canvas = Make("Canvas", null, typeof(CanvasScaler)).transform;
		CanvasScaler scaler = canvas.GetComponent<CanvasScaler>();
		scaler.referenceResolution = new Vector2(1080f, 1920f);
		// The level cell is a prefab under the inactive holder. cellPrefab below points at its
		// ScrollableCell.
		GameObject cell = Prefab("LevelCell", typeof(Image), typeof(Button), typeof(ScrollableCell));
		ScrollableCell scrollableCell = cell.GetComponent<ScrollableCell>();
		scrollableCell.textLevel = Label("Text", cell.transform);
		scrollableCell.lockMark = Make("Lock", cell.transform, typeof(Image));
		scrollableCell.passMark = Make("Pass", cell.transform, typeof(Image));

		GameObject game = Make("GameScene", null, typeof(GameScene), typeof(UIManager));
		GameScene gameScene = game.GetComponent<GameScene>();
		gameScene.ballPrefab = ball.GetComponent<BallNormal>();
		gameScene.CircleTransform = center.transform;
		gameScene.CircleBorder = border.transform;
		gameScene.resultWin = resultWin;
		gameScene.resultLose = resultLose;
		gameScene.canvasScaler = scaler;
		gameScene.ballCenterRadius = 4f;
		gameScene.ballRadius = 0.1f;
		gameScene.radius = 8f;
		// ballColor runs from (1, 0.3, 0) at index 0 to (0.1, 0.75, 0.9) at index 9. Each step,
		// red falls by 0.1, green rises by 0.05 and blue rises by 0.1.
		gameScene.ballColor = new Color[10];
		for (int i = 0; i < 10; i++)
		{
			gameScene.ballColor[i] = new Color(1f - i * 0.1f, 0.3f + i * 0.05f, i * 0.1f);
		}
		gameScene.FailColor = new Color(0.8f, 0.1f, 0.1f);
		gameScene.SuccessColor = new Color(0.1f, 0.7f, 0.2f);
		gameScene.BackgroundColor = new Color(0.15f, 0.15f, 0.2f);
		// Makes 31 labels, Number0 to Number30, all direct children of the canvas.
		gameScene.textNumberPool = new Text[31];
		for (int i = 0; i < 31; i++)
		{
			gameScene.textNumberPool[i] = Label("Number" + i, canvas);
		}

		UIManager ui = game.GetComponent<UIManager>();
		ui.isMusicSoundOneButton = false;
		ui.panelMenuUI = Make("MenuPanel", canvas);
		ui.titleSprite = Make("Title", ui.panelMenuUI.transform, typeof(Image));
		ui.buttonPlay = Button("Play", ui.panelMenuUI.transform);
		ui.buttonMoreGame = Button("MoreGames", ui.panelMenuUI.transform);
		ui.buttonShare = Button("Share", ui.panelMenuUI.transform);
		ui.buttonRate = Button("Rate", ui.panelMenuUI.transform);
		ui.buttonSound = Button("Sound", ui.panelMenuUI.transform);
		ui.buttonMusic = Button("Music", ui.panelMenuUI.transform);
		ui.buttonFreeVideoCoin = Button("FreeCoin", ui.panelMenuUI.transform);
		ui.spriteSoundOn = Sprite("sound_on");
		ui.spriteSoundOff = Sprite("sound_off");
		ui.spriteMusicOn = Sprite("music_on");
		ui.spriteMusicOff = Sprite("music_off");
		ui.panelLevelUI = Make("LevelPanel", canvas);
		ScrollableAreaController levels = Make("LevelList", canvas, typeof(ScrollableAreaController)).GetComponent<ScrollableAreaController>();
		levels.cellPrefab = scrollableCell;
		levels.content = Make("Content", levels.transform).transform;
		ui.levelScrollView = levels;
		ui.panelGameUI = Make("GamePanel", canvas);
		ui.gameTouchArea = Button("TouchArea", ui.panelGameUI.transform);
		ui.topBar = Make("TopBar", canvas);
		ui.buttonBack = Button("Back", ui.topBar.transform);
		ui.buttonHelp = Button("Help", ui.topBar.transform);
		ui.buttonPre = Button("Pre", ui.topBar.transform);
		// Pre and Next each get a child label named Text. Neither label is assigned to a field.
		Label("Text", ui.buttonPre.transform);
		ui.buttonNext = Button("Next", ui.topBar.transform);
		Label("Text", ui.buttonNext.transform);
		ui.textLevel = Label("LevelText", ui.topBar.transform);
		ui.textDiamond = Label("Coins", ui.topBar.transform);
		// Tip carries both a CanvasGroup and a Text. textTips and textTipsText point at these two
		// components of the same object.
		GameObject tip = Make("Tip", canvas, typeof(CanvasGroup), typeof(Text));
		ui.textTips = tip.GetComponent<CanvasGroup>();
		ui.textTipsText = tip.GetComponent<Text>();
		ui.panelTutorial = Make("Tutorial", canvas, typeof(Image));
		ui.tutorialHand = Make("Hand", ui.panelTutorial.transform, typeof(Image));
		ui.dialogGameOver = GameOverDialog(canvas);

		// GameScene wakes last, when the camera, sounds and music are there.
		roots.Remove(game);
		roots.Add(game);
	}

	/// <summary>
	/// The screen/dialog framework as its caller uses it: two screens, two dialogs and an event
	/// manager, beside the AdHelper that the game keeps in every scene.
	/// </summary>
	static void Ui()
	{
		// This camera stays at the origin, unlike the one Behaviour makes.
		Make("Main Camera", null, typeof(Camera));
		Sounds();
		Make("AdHelper", null, typeof(AdHelper));
		Make("UIEventManager", null, typeof(UIEventManager));
		Transform canvas = Make("Canvas", null, typeof(CanvasScaler)).transform;
		HomeScreen home = Make("HomeScreen", canvas, typeof(HomeScreen)).GetComponent<HomeScreen>();
		home.buttonNext = Button("Next", home.transform);
		home.buttonDemo = Button("ShowDemo", home.transform);
		home.buttonGameOver = Button("ShowGameOver", home.transform);
		DetailScreen detail = Make("DetailScreen", canvas, typeof(DetailScreen)).GetComponent<DetailScreen>();
		detail.buttonBack = Button("Back", detail.transform);
		detail.buttonEvent = Button("Event", detail.transform);
		DialogDemo demo = Make("DialogDemo", canvas, typeof(DialogDemo)).GetComponent<DialogDemo>();
		demo.buttonClose = Button("Close", demo.transform);
		DialogGameOver gameOver = GameOverDialog(canvas);
		// Only the ui scene's copy sets isCancelable to false. The game scene keeps the value the
		// class gives it.
		gameOver.isCancelable = false;
		// The manager is the last root made, so it wakes after UIEventManager and after the canvas
		// holding the screens and dialogs its arrays list.
		DemoStateManager manager = Make("UIStateManager", null, typeof(DemoStateManager)).GetComponent<DemoStateManager>();
		manager.uiStateArray = new UIState[] { home, detail };
		manager.dialogArray = new Dialog[] { demo, gameOver };
	}

	static void Props()
	{
		// Replaces the 1080 by 1920 that Load set just before.
		Screen.SetResolution(720, 1280, true);
		GameCamera gameCamera = Make("Main Camera", null, typeof(Camera), typeof(GameCamera)).GetComponent<GameCamera>();
		gameCamera.transform.position = new Vector3(0f, 0f, -10f);
		// A half height of 12.8 on a 1280 pixel tall screen shows 25.6 units, so one unit is 50
		// pixels.
		gameCamera.GetComponent<Camera>().orthographicSize = 12.8f;
		gameCamera.planeBg = Cube("PlaneBg", null);
		gameCamera.planeTextureBg = Cube("PlaneTextureBg", null);
		Make("CircleRotater", null, typeof(CircleRotater));
		Make("RotateSelf", null, typeof(RotateSelf));
		ColorChangableBackground background = Cube("Background", null).AddComponent<ColorChangableBackground>();
		background.colorChangeA.color = Color.red;
		background.colorChangeA.changeSpeed = 127f;
		background.colorChangeB.color = Color.blue;
		background.colorChangeB.changeSpeed = 127f;
		// The inset is given at 1080 by 1920, not at the 720 by 1280 this scene sets.
		Make("Picture", null, typeof(GUITexture), typeof(PicFitScreen)).GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, 1080f, 1920f);
		Make("DontDestroyed", null, typeof(DontDestroyed));
		ObjectPooling pool = Make("ObjectPooling", null, typeof(ObjectPooling)).GetComponent<ObjectPooling>();
		// The pool copies the Spark prefab, which stays asleep under the holder.
		// maximumInstanceCount caps the pool at 3.
		pool.ObjectPrefab = Prefab("Spark", typeof(SelfDisable)).GetComponent<SelfDisable>();
		pool.maximumInstanceCount = 3;
		Platform platform = Make("Platform", null, typeof(Platform)).GetComponent<Platform>();
		// At y -100 the stack position lies far outside the view, which reaches only 12.8 above
		// and below the origin.
		platform.stackPosition = new Vector3(0f, -100f, 0f);
		platform.textureObject = Cube("PlatformTexture", platform.transform);
		// PropsKeys calls both references in Update without a null check, so both must be set
		// here.
		PropsKeys keys = Make("PropsKeys", null, typeof(PropsKeys)).GetComponent<PropsKeys>();
		keys.pool = pool;
		keys.platform = platform;
	}
}

/*
 * Bridges the game to the Android activity through Unity's JNI helpers. One persistent instance
 * looks up the current activity once. Static methods then call named Java methods on it for
 * banners, interstitials, reward videos, rating and sharing. Each call does nothing while the
 * activity is null. Sharing first saves a screenshot in a coroutine and then passes its path on.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class AdHelper : MonoBehaviour
{
	/// <summary>
	/// Only the first instance survives; later copies destroy themselves in Awake and return before
	/// Init.
	/// </summary>
	private static AdHelper _instance;

	public static bool isVideoAvailable;

	public static AndroidJavaClass jc;

	public static AndroidJavaObject currentActivity;

	private static Action<string> eb;

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		Application.targetFrameRate = 60;
		Init();
	}

	public void OnApplicationQuit()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		_instance = null;
	}

	public void Init()
	{
		try
		{
			// The activity is fetched once and reused by every static call; if the lookup throws,
			// it stays null and those calls become no-ops.
			if (currentActivity == null)
			{
				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex.StackTrace);
		}
	}

	public static void BackKeyPressed()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("BackKeyPressed");
		}
	}

	public static void HideFakeLoading()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFakeLoading");
		}
	}

	public static void ShowBannerAds()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalShowAdmob");
		}
	}

	public static void HideBannerAds()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideAdmob");
		}
	}

	public static bool ShowCrossPromote()
	{
		if (currentActivity != null)
		{
			return currentActivity.Call<bool>("internalCrossPromote");
		}
		return false;
	}

	public static void ShowMoreGames()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalMoreGames");
		}
	}

	public static void ShareImage()
	{
		// A static method cannot start a coroutine itself, so it borrows the surviving instance;
		// with none alive nothing is shared.
		if (!(_instance == null))
		{
			_instance.StartCoroutine(TakeScreenshot(null, delegate(string imagePath)
			{
				ShareImage(imagePath, "an amazing game", GamePreferences.Instance.Score);
			}));
		}
	}

	public static void ShareImage(string imagePath, string text, int extraData)
	{
		if (currentActivity != null)
		{
			currentActivity.Call("shareImage", imagePath, text, extraData);
		}
	}

	public static void Rating()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalRating");
		}
	}

	public static void ShowInstitialAds()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("interShowAdmobIntertitial");
		}
	}

	public static void ShowRewardVideo()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("interShowRewardedVideo");
		}
	}

	public static IEnumerator TakeScreenshot(Action onStart, Action<string> onFinish)
	{
		if (onStart != null)
		{
			onStart();
		}
		// Waiting for the end of the frame lets ReadPixels copy the finished frame.
		yield return new WaitForEndOfFrame();
		Debug.Log("take a screen shot!");
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		// ToFileTime counts 100-nanosecond ticks, so captures get distinct names in the persistent
		// data folder.
		string imagePath = Application.persistentDataPath + "/" + DateTime.Now.ToFileTime().ToString() + ".png";
		File.WriteAllBytes(imagePath, screenshot);
		// Waits one more frame before handing the path to onFinish.
		yield return 0;
		if (onFinish != null)
		{
			onFinish(imagePath);
		}
	}
}

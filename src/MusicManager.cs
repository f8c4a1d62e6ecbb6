/*
 * Keeps one looping background-music AudioSource alive across scene loads. The first instance to
 * wake becomes the static singleton, and later copies destroy themselves. The static SetMusicOn
 * and PauseMusic do nothing until that instance exists, and resuming checks
 * GamePreferences.IsMusicOn.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	 
	private static MusicManager _instance = null;
	private AudioSource _mAudioSource;
	/// <summary>
	/// -100 matches no real index, so the first LoadMusic call always loads.
	/// </summary>
	private int musicIndex = -100;
	private AudioClip mAudioClip;

	public static void SetMusicOn(bool on)
	{
		if(_instance == null)
			return;
		
		_instance.PlayMusic(on);
	}
	
	public static void PauseMusic(bool pause)
	{
		if(_instance == null)
			return;
		
		_instance.PauseMusicX(pause);
	}
	
	private AudioSource mAudioSource
	{
		get
		{
			if (_mAudioSource == null)
				_mAudioSource = GetComponent<AudioSource>();
			
			return _mAudioSource;
		}
	}
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			_mAudioSource = GetComponent<AudioSource>();
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
			return;
		}
	}
	
	public void OnApplicationQuit() {
		Destroy(gameObject);
		_instance = null;
	}
	
	
	private bool LoadMusic(int musicIndex)
	{
		if(musicIndex == this.musicIndex)
		{
			return true;
		}
		
		if(mAudioClip != null)
		{
			Resources.UnloadAsset(this.mAudioClip);
		}

		this.musicIndex = musicIndex;
		// The "background" resource is loaded whatever index is passed; the index only decides
		// whether a reload happens.
		mAudioClip = Resources.Load("background") as AudioClip;
		mAudioSource.clip = mAudioClip;
		mAudioSource.loop = true;

		return false;
	}
	
	private void PlayMusic(bool on)
	{
		if(on)
		{ 
			bool alreadyLoaded = LoadMusic(0);
			if(alreadyLoaded && mAudioSource.isPlaying)
				return;
			
			mAudioSource.Play();
			
		}
		else
		{
			mAudioSource.Stop();
		}
	}
	private void PauseMusicX(bool pause)
	{
		if(pause)
		{
			// Stop is used rather than Pause, so resuming restarts the clip from the beginning.
			mAudioSource.Stop();
		}
		else
		{
			if(GamePreferences.Instance.IsMusicOn && !mAudioSource.isPlaying)
				mAudioSource.Play();
		}
	}
	
}

/*
 * Plays sounds by finding each matching SoundIds index and playing the audio source at the same
 * index, doing nothing while the sound setting is off.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

	public SoundIds[] soundIds;
	public AudioSource[] audioSources;
	public AudioSource musicBackground;

	public void PlaySound(SoundIds SOUND_ID)
	{
		if (!GamePreferences.Instance.IsSoundOn)
			return;
		if (audioSources == null || soundIds == null)
			return;
		for (int n = 0; n < soundIds.Length; n ++)
		{
			// Every matching index plays, and indices past the end of audioSources are skipped.
			if (soundIds[n] == SOUND_ID && n < audioSources.Length) {
				audioSources [n].Play();
			}
		}
	}

}

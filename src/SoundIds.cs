/// <summary>
/// The sounds the game plays; SoundManager pairs each with an AudioSource by index.
/// </summary>
public enum SoundIds
{
	SOUND_BUTTON,
	SOUND_SHOOT,
	SOUND_FAIL
}

using UnityEngine;

/// <summary>
/// The menu's sounds.
/// </summary>
public enum MenuSounds { BG, Button }

/// <summary>
/// Plays the background music on the looping music source, other sounds on the effects source.
/// </summary>
public class AudioClipManager : MonoBehaviour
{
	public static AudioClipManager Instance;

	public AudioSource MusicSource;
	public AudioSource EffectsSource;
	public AudioClip BGClip;
	public AudioClip ButtonClip;

	void Awake()
	{
		Instance = this;
	}

	public void Play(MenuSounds sound)
	{
		AudioSource source = sound == MenuSounds.BG ? MusicSource : EffectsSource;
		source.clip = sound == MenuSounds.BG ? BGClip : ButtonClip;
		source.Play();
	}
}

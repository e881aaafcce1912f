// Stand-in for the sound manager asset: clips by name, sound effects that play unless muted (the
// host hears of each), pitch, and the music mute. Nothing is heard.
using UnityEngine;

public static class SoundManager
{
	public static bool sfxMuted { get; private set; }
	public static bool musicMuted { get; private set; }
	public static float pitch { get; private set; } = 1;

	public static AudioClip Load(string name) { return new AudioClip { name = name }; }

	public static void PlaySFX(AudioClip clip)
	{
		if (!sfxMuted)
			Engine.Log("sound " + clip.name);
	}

	public static void SetPitch(float value) { pitch = value; }
	public static void MuteSFX(bool mute) { sfxMuted = mute; }
	public static void MuteMusic(bool mute) { musicMuted = mute; }
}

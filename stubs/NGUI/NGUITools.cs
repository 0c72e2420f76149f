// Stand-in for NGUI 3.x: NGUITools (sounds are only logged) and Localization (keys map to themselves).
using UnityEngine;

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		PlaySound(clip, 1f);
	}

	// No audio output: the sound is written to the log.
	public static void PlaySound(AudioClip clip, float volume)
	{
		if (clip == null) return;
		Debug.Log("PlaySound " + clip.name + " volume " + volume);
	}

	// A random integer from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}

public static class Localization
{
	// No localisation data is loaded, so every key is its own text.
	public static string Get(string key)
	{
		return key;
	}
}

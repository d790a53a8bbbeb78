using UnityEngine;

/// <summary>
/// Plays effects and music through one AudioSource on an object of its own, made on first use
/// and kept across scene loads.
/// </summary>
public class Sounds : MonoBehaviour
{
	static AudioSource source;

	static AudioSource Source()
	{
		if (!source)
		{
			GameObject holder = new GameObject("Sounds");
			DontDestroyOnLoad(holder);
			source = holder.AddComponent<AudioSource>();
		}
		return source;
	}

	public static void Play(AudioClip clip)
	{
		Source().PlayOneShot(clip);
	}

	public static void BGM(AudioClip clip)
	{
		AudioSource music = Source();
		music.clip = clip;
		music.loop = true;
		music.Play();
	}
}

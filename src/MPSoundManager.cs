using UnityEngine;

public class MPSoundManager
{
	static MPSoundManager instance;

	public static MPSoundManager getInstance()
	{
		if (instance == null)
		{
			instance = new MPSoundManager();
		}
		return instance;
	}

	/// <summary>
	/// Plays Resources "Sound/" + name once, only while the in-game sound setting is on.
	/// </summary>
	public void PlaySound(string name)
	{
		if (BaseGameController.appConfig.InGameSound)
		{
			AudioClip clip = Resources.Load<AudioClip>("Sound/" + name);
			AudioSource.PlayClipAtPoint(clip, new Vector3(0, 0, -10), 1.0f);
		}
	}
}

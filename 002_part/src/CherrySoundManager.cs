using UnityEngine;

/// <summary>
/// Cherry sounds through this object's AudioSource: the longer the chain, the later the clip.
/// </summary>
public class CherrySoundManager : MonoBehaviour
{
	public static CherrySoundManager instance;
	public AudioClip[] cherrySounds;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the CherrySoundManager script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static void playCherry(int inARow)
	{
		instance.audio.PlayOneShot(instance.cherrySounds[Mathf.Min(inARow, instance.cherrySounds.Length - 1)], Mathf.Min(AudioListener.volume, 0.1f));
	}
}

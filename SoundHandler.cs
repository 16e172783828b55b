/*
 * Plays clips chosen by index from listOfSfx through one shared AudioSource; other scripts reach
 * it through the static soundHandler, which is set in Start.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour
{
	public AudioClip[] listOfSfx;

	public static SoundHandler soundHandler;

	public AudioSource audioSource;

	// Use this for initialization
	void Start ()
	{
		soundHandler = this;
	}

	public void ButtonClickSound(int indexNumber, float volume)
	{
		// A volume set here stays on the source for later one-argument calls.
		audioSource.volume = volume;
		audioSource.clip = listOfSfx [indexNumber];
		audioSource.Play ();
	}

	public void ButtonClickSound(int indexNumber = 0)
	{
		audioSource.clip = listOfSfx [indexNumber];
		audioSource.Play ();
	}
}

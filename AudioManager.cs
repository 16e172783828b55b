using UnityEngine;

/// <summary>
/// Plays the game's sound effects by index: 0 a right answer or a coin, 1 a wrong answer.
/// </summary>
public class AudioManager : MonoBehaviour {

	public AudioClip[] sounds;
	public AudioSource audioSource;

	void Awake()
	{
		if (audioSource == null)
			audioSource = GetComponent<AudioSource>();
	}

	public void PlaySound(int index)
	{
		audioSource.clip = sounds [index];
		audioSource.Play ();
	}
}

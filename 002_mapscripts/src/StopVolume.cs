using UnityEngine;

public class StopVolume : MonoBehaviour {

    AudioSource animalAudioSource;

    // Use this for initialization
    void Start () {
	
	}
	
	/// <summary>
	/// Mutes only the one AudioSource that FindObjectOfType returns; with several sources, which
	/// one is not defined. With none, the next line throws.
	/// </summary>
	public void StopAnimalVolume()
    {
        animalAudioSource = (AudioSource)FindObjectOfType(typeof(AudioSource));
        animalAudioSource.mute = true;
    }

    public void StartAnimalVolume()
    {
        animalAudioSource = (AudioSource)FindObjectOfType(typeof(AudioSource));
        animalAudioSource.mute = false;
    }
}

using UnityEngine;

public class StopVolume : MonoBehaviour {

    AudioSource animalAudioSource;

    // Use this for initialization
    void Start () {
	
	}
	
	/// <summary>
	/// Mutes the AudioSource of the model (the active object tagged "Model").
	/// </summary>
	public void StopAnimalVolume()
    {
        animalAudioSource = GameObject.FindGameObjectWithTag("Model").GetComponent<AudioSource>();
        animalAudioSource.mute = true;
    }

    public void StartAnimalVolume()
    {
        animalAudioSource = GameObject.FindGameObjectWithTag("Model").GetComponent<AudioSource>();
        animalAudioSource.mute = false;
    }
}

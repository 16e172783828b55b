/*
 * Stores the string passed to FlappyBirdNamesSelection in a static field that other scripts read.
 */
using UnityEngine;

public class BoxStatus : MonoBehaviour {
	public static string flappyBirdGameName=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	public void FlappyBirdNamesSelection(string flappyBirdNames){
		flappyBirdGameName = flappyBirdNames;
	}
	

}

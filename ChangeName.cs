using UnityEngine;
using UnityEngine.UI;

public class ChangeName : MonoBehaviour {
	[SerializeField]
	private Text buttonFlappyBird;
	// Use this for initialization
	void Start () {
	
		// Shows the name last stored through BoxStatus.FlappyBirdNamesSelection.
		buttonFlappyBird.text = BoxStatus.flappyBirdGameName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

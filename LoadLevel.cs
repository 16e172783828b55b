/*
 * Clears two static flags, then loads the scene at the given build index.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {


	void Start () {
		
	}

	public void LoadGameLevel(int levelNumber){
		UIManager.IsCallByRestart = false;
		JetController.isclicked = false;
		Application.LoadLevel (levelNumber);
	}

}

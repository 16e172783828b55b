/*
 * Slides the object left 0.045 units per frame while the jet flies, and ends the run when the jet
 * enters its trigger. It disables the jet's collider, freezes the player's body, stops flight,
 * shows the finish messages and saves score and coin count to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishLine : MonoBehaviour
{

	GameObject jet;
	Text gameFinishMsg;
	UIManager uiManager;
	float scaleFactorW = Screen.height/1024;
	float scaleFactorH = Screen.width/768;
	// Use this for initialization
	void Start ()
	{
		GetComponent<Collider2D>().enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			transform.Translate (-0.045f, 0, 0);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.name == "jet") {
			other.GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody2D> ().isKinematic = true;
			JetController.isclicked = false;
			uiManager = GameObject.Find ("UiManager").GetComponent<UIManager> ();
			uiManager.ShowGameFinishMessages ();
			PlayerPrefs.SetInt ("gameScore", ScoreManager.gameScore);
			PlayerPrefs.SetInt ("coinCount", ScoreManager.coins);
			// Turning off its own collider keeps a second contact from repeating the finish steps.
			GetComponent<Collider2D>().enabled = false;
		}
	}
}

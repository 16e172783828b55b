/*
 * Drives the player jet. Start shows a storyboard canvas the first time a user opens a level.
 * While isclicked is set, Fire1 makes the jet jump, and leaving the screen top or bottom calls
 * die("height"). Passing the flag by more than 0.1 units ends the run the same way FinishLine
 * does. Hitting an Obstacles-tagged object stops flight and calls die("hanging").
 */
using UnityEngine;
using UnityEngine.UI;


public class JetController : MonoBehaviour
{
	public Vector2 jumpForce = new Vector2 ();
	public UIManager uiManagerObj;
	public GameObject flag;
	public static bool toucFinishLine;
	public static bool isclicked;
	UIManager uiManager;
	GameObject stroyBoard;
	public static bool IsTutorialWillCome;
	public int NumberOfObstacles;

	void Start ()
	{
		Debug.LogError (PlayerPrefs.GetInt ("StoryBoard" + Application.loadedLevelName + EmailLogin.currentUserId));
		// A stored 0, which is also the default for a missing key, means the storyboard was not
		// yet shown for this level and user id. Writing 1 below makes it appear only once.
		if (PlayerPrefs.GetInt ("StoryBoard" + Application.loadedLevelName + EmailLogin.currentUserId) == 0) {
			IsTutorialWillCome = true;
			Debug.LogError ("Instance Again");
			stroyBoard = Instantiate (Resources.Load ("StoryBoard Canvas")) as GameObject;
			PlayerPrefs.SetString ("FlappyGame", Application.loadedLevelName);
			PlayerPrefs.SetInt ("StoryBoard" + Application.loadedLevelName + EmailLogin.currentUserId, 1);
		} else {
			IsTutorialWillCome = false;
		}
	}

	void Awake ()
	{
	}


	void Update ()
	{
		if (isclicked) {
			if(Input.GetButtonDown("Fire1")){
				// Zeroing velocity first gives every tap the same jump no matter how fast the jet
				// was falling.
				GetComponent<Rigidbody2D> ().velocity = Vector2.zero; 
				GetComponent<Rigidbody2D> ().AddForce (jumpForce);

			}

			Vector2 pos = Camera.main.WorldToScreenPoint (transform.position);
			if (pos.y > Screen.height || pos.y < 0) {
				uiManagerObj.die ("height");
			}




			if ((transform.position.x - flag.transform.position.x) > 0.1f) {
				Debug.LogError (ScoreManager.gameScore + "Blinking mode");
				isclicked = false;
				uiManager = GameObject.Find ("UiManager").GetComponent<UIManager> ();
				Debug.LogError ("Reason is UI Manager");
				uiManager.ShowGameFinishMessages ();
				gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
				PlayerPrefs.SetInt ("gameScore", ScoreManager.gameScore);
				PlayerPrefs.SetInt ("coinCount", ScoreManager.coins);
			}
		}
	}


	void OnCollisionEnter2D (Collision2D other)
	{

		if (other.gameObject.tag == "Obstacles") {
			isclicked = false;
			uiManagerObj.die ("hanging");
			if (other.gameObject.name == "house_obstacle ") {

			} else if (other.gameObject.name == "tree_obstacle") {

			}
			if (other.gameObject.name == "tree_obstacle") {

			}
		}
	}
}

/*
 * Drives the UI and jet state around a run. Start picks the player sprite from saved preferences,
 * then either resets or restores the saved scores, and the button handlers pause, resume, retry,
 * go home, revive or finish the level. The static JetController.isclicked flag is the shared
 * switch for flight: these handlers set it false to stop and true to resume. Death, revive and
 * level finish are sequenced with Invoke timers, and the last step loads the KubeGamePlay scene
 * asynchronously with a progress readout. Several methods make the jet's Rigidbody2D kinematic to
 * freeze it, and disable its collider while it must not be hit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIManager : MonoBehaviour {
	
	public GameObject gameOver;
	public GameObject PauseScreen;
	public GameObject MainScreen;

	public Text score;
	public GameObject Jet;
	private string CauseTODie;
	
	/// <summary>
	/// Static, so the value set by Retry or HomePressed before the scene reload survives the reload
	/// and is read in Start.
	/// </summary>
	public static bool IsCallByRestart;
	private GameObject hangingObstacle;
	private GameObject crane;
	public GameObject vines;
	public static bool isStartBlinking;
	public Button pauseButton;
	public GameObject cameraFadeOut;
	/// <summary>
	/// Toggle shared by ArrowBlinking and JetBlinking; each call flips it, then shows or hides on
	/// the new value.
	/// </summary>
	private bool status;
	private bool oneTimeCounter;
	[SerializeField] private Sprite boy;
	[SerializeField] private Sprite girl;
	[SerializeField] private Text FinishMsg;
	public GameObject choosePlayerPanel;
	private GameObject stroyBoard;
	private Text gameScore;
	private Text coinScore;



	void Awake(){
		oneTimeCounter = false;

	}

	// Use this for initialization
	void Start () {

		Debug.LogError ("UI manager startcall");
		count = 0;
		KubeGameManager.scores = 0;
		// A saved FemalePlayer value of 1 selects the girl sprite; any other value, including none
		// saved, selects the boy.
		if(PlayerPrefs.GetInt("FemalePlayer")==1){
			Jet.GetComponent<SpriteRenderer>().sprite = girl;
		}
		else{
			Jet.GetComponent<SpriteRenderer>().sprite = boy;
		}
		crane = GameObject.Find ("Crane");
		hangingObstacle = GameObject.Find ("hanging_obstacle");
			// After a restart, the saved coin and score totals are zeroed and the player chooser
			// stays hidden. Otherwise the saved totals are loaded and shown, and the chooser
			// appears only while the saved score is 0.
			if (IsCallByRestart == true) {
			
				PlayerPrefs.SetInt ("coinCount", 0);
				PlayerPrefs.SetInt ("gameScore", 0);
				ScoreManager.coins = PlayerPrefs.GetInt ("coinCount");
				ScoreManager.gameScore=PlayerPrefs.GetInt ("gameScore");
			
				choosePlayerPanel.SetActive (false);
			} else {

			PlayerPrefs.SetInt ("gameCount", 1);
			ScoreManager.coins = PlayerPrefs.GetInt ("coinCount");
			ScoreManager.gameScore=PlayerPrefs.GetInt ("gameScore");
			gameScore = GameObject.Find("gameScore").GetComponent<Text>();
			coinScore = GameObject.Find("coinScore").GetComponent<Text>();
			gameScore.text = ScoreManager.gameScore.ToString();
			coinScore.text = ScoreManager.coins.ToString();
			Debug.Log("gamesore"+ScoreManager.gameScore+"jp"+ScoreManager.coins);
			
				if (ScoreManager.gameScore == 0) {
					choosePlayerPanel.SetActive (true);
					
				}
			}

			MainScreen.SetActive (true);
	}

	public void die(string dieCause) {
		CauseTODie = dieCause;
		JetController.isclicked = false;
		score.text = "Score :" + ScoreManager.gameScore.ToString();
		// The game-over panel appears half a second later, when Removerigidbody runs.
		Invoke("Removerigidbody", 0.5f);


		isStartBlinking = false;

		pauseButton.interactable = false;

		Destroy(FindObjectOfType<StoryBoardHandler>());

	}
	public void Retry(){
		MainScreen.SetActive (true);
		choosePlayerPanel.SetActive (false);

		PlayerPrefs.SetInt ("gameCount", 1);
		score.text="0";
		IsCallByRestart=true;
		Jet.GetComponent<Rigidbody2D>().isKinematic=false;
		PauseScreen.SetActive(false);
		gameOver.SetActive(false);
		ScoreManager.touchFlag=false;
		// Reloads the current scene, so Start runs again with IsCallByRestart true.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void PausePressed(){
		Debug.Log ("presspause");

		JetController.isclicked = false;

		// A kinematic body is no longer moved by gravity or forces, which holds the jet in place
		// while paused.
		Jet.GetComponent<Rigidbody2D>().isKinematic=true;
		PauseScreen.SetActive (true);
		Destroy(FindObjectOfType<StoryBoardHandler>());


	}

	public void PlayAfterPause(){
		// A pending tutorial takes over instead of resuming: its panel opens and the collider
		// stays off.
		if (JetController.IsTutorialWillCome == true) {
			JetController.IsTutorialWillCome = false;
			TutorialPanel.SetActive (true);
			PauseScreen.SetActive (false);
			MainScreen.SetActive (false);
			gameOver.SetActive (false);
			Jet.GetComponent<PolygonCollider2D> ().enabled = false;

		} else {
			Debug.Log("pressPlay");
			
			JetController.isclicked = true;
			PauseScreen.SetActive(false);
			MainScreen.SetActive (false);
			gameOver.SetActive(false);
			Jet.transform.eulerAngles=Vector2.zero;
			
			Jet.GetComponent<Rigidbody2D>().isKinematic=false;
			Jet.GetComponent<PolygonCollider2D> ().enabled = true;
		}
	}
	
	Tutorial tutorial;
	string[] Messages = {"Let’s try doing it;","Well done. Let’s continue flying","Hit the shape on the way which is not the answer to your question.","Oh oh! In order to keep flying you have to avoid hitting the wrong shape. Lets’ try again”","Collect this shape","Bravo!! You are now a trained pilot. Collect the remaining 19 shapes and view this shape in 3D!!”"
	};
	public GameObject Arrow;
	public GameObject TutorialPanel;
	public Text TapMessages;

	bool IsTapagian;
	int count;
	public void Playtutorial(){
		if (tutorial == null) {
			tutorial = new Tutorial (Jet, TutorialPanel, this);
		}
		// Obstacles stand still for the first four messages (count 0 to 3) and move at 0.04 from
		// then on.
		if(count <= 3){
			Speed[] ObsSpeed = FindObjectOfType<ObstacleMovement>().GetComponentsInChildren<Speed>();
			foreach (Speed currobj in ObsSpeed)
			{
				currobj.speed = 0f;
			}
		}
		else{
			Speed[] ObsSpeed = FindObjectOfType<ObstacleMovement>().GetComponentsInChildren<Speed>();
			foreach (Speed currobj in ObsSpeed)
			{
				currobj.speed = 0.04f;
			}
		}

		// Each call shows the next of the six messages; the seventh call, with count at 6, closes
		// the panel and resumes flight.
		if (count < Messages.Length) {
			tutorial.StartJet (true, Messages [count]);
			count++;
		} else {
			TutorialPanel.SetActive (false);
			JetController.isclicked = true;
			
			Jet.GetComponent<Rigidbody2D>().isKinematic = false;
			Jet.GetComponent<PolygonCollider2D> ().enabled = true; 
		}
		

	}

	void ArrowBlinking(){
		status = !status;
		Arrow.SetActive(status);
	}
	
	public void HomePressed(){
		IsCallByRestart=true;
		Debug.Log ("presshome");
		ScoreManager.touchFlag=false;
		PlayerPrefs.SetInt ("gameCount", 1);
		Application.LoadLevel(Application.loadedLevel);       
		PauseScreen.SetActive(false);
		gameOver.SetActive(false);

	}

	public void SaveMe(float Defaultposition){
		gameOver.SetActive (false);
		Jet.transform.eulerAngles = Vector3.zero;

		Jet.GetComponent<Rigidbody2D> ().isKinematic = true;
		Jet.GetComponent<PolygonCollider2D> ().enabled = false;
		Jet.transform.position = new Vector2 (Defaultposition, 0);
		Jet.GetComponent<Rigidbody2D> ().isKinematic = false;

		JetController.isclicked = true;
		pauseButton.interactable=true;

		// The jet flashes every 0.01 seconds for 3 seconds with its collider off, so it can't be
		// hit right after reviving.
		InvokeRepeating ("JetBlinking", 0.01f, 0.01f);
		Invoke ("CancelJetBlinking", 3.0f);

	}

	void CancelJetBlinking(){
		Jet.GetComponent<PolygonCollider2D> ().enabled = true;
		Jet.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		// The renderers are forced back on because blinking may stop while they are hidden.
		Jet.transform.GetChild (0).GetComponentInChildren<SpriteRenderer> ().enabled = true;

		CancelInvoke ("JetBlinking");
	}

	void JetBlinking(){
		status = !status;
		Jet.gameObject.GetComponent<SpriteRenderer> ().enabled = status;
		Jet.transform.GetChild (0).GetComponentInChildren<SpriteRenderer> ().enabled = status;

	}


	void Removerigidbody(){
		gameOver.SetActive(true);
		PauseScreen.SetActive (false);
		Jet.GetComponent<PolygonCollider2D> ().enabled = false;
	}

	public void ShowGameFinishMessages(){
		Debug.LogError ("ShowGameFinishMessages");
		FinishMsg.gameObject.SetActive (true);
		FinishMsg.text = "Level Complete";
		pauseButton.interactable = false;
		Invoke ("FadeOutScene", 2.0f);
	}

	public void FadeOutScene(){
		FinishMsg.text = "Wait..";
		cameraFadeOut.SetActive (true);
		// Dropping any pending call first keeps a repeated FadeOutScene from queuing a second
		// scene load.
		CancelInvoke ("KubeGamePlayScene");
		Invoke ("KubeGamePlayScene", 2.0f);
	}
	void KubeGamePlayScene(){
		StartCoroutine ("LoadSyncLevel", "KubeGamePlay");
	}

	AsyncOperation async;

	IEnumerator LoadSyncLevel(string levelName) {
		async = Application.LoadLevelAsync(levelName);
		InvokeRepeating ("LoadLevelText", 0.1f, 0.1f);
		yield return async;
		CancelInvoke ("LoadLevelText");
		Debug.Log("Loading complete");
	}

	public void LoadLevelText(){
		// progress runs from 0 to 1, so 0.45 shows as "Loading....45".
		FinishMsg.text = ("Loading...." + (int)(async.progress * 100));
	}
	public void ShareScores(){
		int score = PlayerPrefs.GetInt ("gameScore");
		AndroidJavaClass ajc = new AndroidJavaClass ("com.share.shareapp.MainActivity");
		string text = "I have made " + score + " Scores.";
		// The screenshot's path under persistentDataPath is handed, together with the score text,
		// to a static Java share method.
		Application.CaptureScreenshot ("FlappyScore.png");
		ajc.CallStatic<string> ("share", "file://" + Application.persistentDataPath + "/FlappyScore.png" , text);
	}

}

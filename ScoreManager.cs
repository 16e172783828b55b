/*
 * Awards 100 points and counts one crossed obstacle each time the jet enters this trigger, then
 * refreshes the score text. When gameScore equals 1000 times the saved gameCount, it adds a
 * FinishLine to the flag, and touchFlag makes that happen only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{

	public static int gameScore;
	public static int coins;
	[SerializeField]
	Text gameScoreText;
	public GameObject flag;
	public static bool touchFlag;
	public static int crossedObstacleCounter;
	public UIManager uimanagerobj;
  public	static int	NumberOfObstacles = 10;
	// Use this for initialization
	void Start ()
	{
		NumberOfObstacles = 10;
		crossedObstacleCounter = 0;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		
		if (other.gameObject.name == "jet") {
			Debug.Log (("hit"+PlayerPrefs.GetInt("gameCount")));
			
			gameScore = gameScore + 100;
			Debug.Log ("Score Incremented" + gameScore+PlayerPrefs.GetInt("gameCount")+"jp"+crossedObstacleCounter);
			crossedObstacleCounter ++;
			Debug.Log ("Score Incremented" + gameScore+PlayerPrefs.GetInt("gameCount")+"jp"+crossedObstacleCounter);
			// The equality test works because the score moves in steps of 100. Starting from zero
			// with gameCount 2, it matches on the tenth crossing.
			if (gameScore == 1000 * PlayerPrefs.GetInt("gameCount")){
				
				if (!touchFlag) {
					flag.AddComponent<FinishLine> ();
					touchFlag = true;
				}
			}
			gameScoreText.text = gameScore.ToString ();
			
			
		}
	}
}

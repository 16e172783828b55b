/*
 * Recycles obstacles in ring order while the jet flies. When the obstacle at currentIndex passes
 * -RepositioningX scaled by the resolution factor, a height is picked from its name. It is then
 * placed a random fromX–uptoX units to the right of the last-moved obstacle.
 */
using UnityEngine;
using System;

public class ObstacleMovement : MonoBehaviour
{
	public GameObject[] obstacles;
	int currentIndex;
	int index;
	float Y;
	Vector3 angles;
	Vector2 stagePos;
	Vector2 pos;
	public float speed;
	public float RepositioningX;
	public float fromX;
	public float uptoX;
	GameObject hangingObstacle;
	bool isrotatingRight;
	public static int count;
	public int NumberOfObstacles;
	public int level;

	void Start ()
	{
		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		currentIndex = 0;
		index = obstacles.Length - 1;
	}
	
	void Update ()
	{
		if (JetController.isclicked) {
			Debug.Log (("pos") + obstacles [currentIndex].transform.position.x + obstacles [currentIndex].name);

			if (obstacles [currentIndex].transform.position.x < -RepositioningX * ScaleForDevice.resoulutionFactor) {
				
				
				if (obstacles [currentIndex].name == "hanging_obstacle") {
					Y = UnityEngine.Random.Range (1.3f, 3f);

				} else if (obstacles [currentIndex].name == "Crane") {
					Y = -0.63f;
				}  else if(obstacles[currentIndex].name=="Light"){
					// With int bounds the upper value is excluded, so this returns 0 or 1 with
					// equal chance.
					if (UnityEngine.Random.Range (0, 2) == 0) {
						Y = -0.53f;
					} else {
						Y=1.12f;
					}
				}else 
					Y = obstacles [currentIndex].transform.position.y;
				float randomX = UnityEngine.Random.Range (fromX, uptoX);
				UIManager.isStartBlinking = true;
				Debug.LogError (PlayerPrefs.GetInt ("gameCount") + "final point" + (1000 * PlayerPrefs.GetInt ("gameCount")));
				Debug.LogError (ScoreManager.gameScore);
				// Recycling stops once gameScore reaches 1000 per saved gameCount, e.g. 3000 for a
				// gameCount of 3. After that the indices stay put and no more obstacles are
				// brought back ahead.
				if (ScoreManager.gameScore < 1000 * PlayerPrefs.GetInt ("gameCount")) {
					
					obstacles [currentIndex].transform.position = new Vector2 (obstacles [index].transform.position.x + randomX, Y);
					index = currentIndex;
					currentIndex++;
					if (currentIndex == obstacles.Length) {
						currentIndex = 0;
						index = obstacles.Length - 1;
					}
				}
			}
		}
	}
}

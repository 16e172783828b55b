/*
 * Cycles a pool of coins horizontally while the jet flies. Whenever the coin at currentIndex
 * passes -repositioningX times the resolution factor, it moves RepostioningDistance (also scaled)
 * to the right of the last-moved coin and keeps its own height. currentIndex and index walk the
 * array in ring order.
 */
using UnityEngine;

public class CoinsMovement : MonoBehaviour
{


	public static CoinsMovement instance;
	public GameObject[] coins;
	Vector2 stagePos;
	int currentIndex;
	public float repositioningX;
	int index;
	public float RepostioningDistance;
	// Use this for initialization
	void Start ()
	{
		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		instance = this;
		currentIndex = 0;
		index = coins.Length - 1;
		Debug.Log ("distance" + coins [currentIndex].transform.position.x + "jp" + repositioningX *ScaleForDevice.resoulutionFactor);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			if (coins [currentIndex].transform.position.x < -repositioningX*ScaleForDevice.resoulutionFactor) {
				RepositioningOfCoins ();
			}
		}
	}

	public void RepositioningOfCoins ()
	{
		float RepositioningDistance = RepostioningDistance * ScaleForDevice.resoulutionFactor;
		coins [currentIndex].transform.position = new Vector2 (coins [index].transform.position.x + RepositioningDistance, coins [currentIndex].transform.position.y);
		index = currentIndex;
		currentIndex++;
		if (currentIndex == coins.Length) {
			currentIndex = 0;
			// On wrap, index points at the last element, which was just moved, so coin 0 is placed
			// after it.
			index = coins.Length - 1;
		}
	}
}

/*
 * Moves array elements in ring order while the jet flies. Once the element at currentIndex passes
 * -FromX scaled by the resolution factor, it goes RepostioningX units right of the last-moved one
 * and keeps its height.
 */
using UnityEngine;

public class PlatfromMovement : MonoBehaviour
{


	Vector2 stagePos;
	public GameObject[] coins;
	int currentIndex;
	int index;
	public float RepostioningX;
	public float FromX;
	// Use this for initialization
	void Start ()
	{
		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		currentIndex = 0;
		index = coins.Length - 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			if (coins [currentIndex].transform.position.x < -FromX*ScaleForDevice.resoulutionFactor) {
				// The offset here is unscaled, unlike the threshold above.
				coins [currentIndex].transform.position = new Vector2 (coins [index].transform.position.x + RepostioningX,
				                                                       coins [currentIndex].transform.position.y);
				index = currentIndex;
				currentIndex++;
				if (currentIndex == coins.Length) {
					currentIndex = 0;
					index = coins.Length - 1;
				}
			}
		}
	}
}

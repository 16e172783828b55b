/*
 * Scrolls this object left by speed each frame while the jet flies and recycles its trees in ring
 * order. Once the tree at currentIndex passes -repositioningX scaled by the resolution factor, it
 * moves 6.56 scaled units right of the last-moved tree and keeps its height.
 */
using UnityEngine;

public class TreesMovement : MonoBehaviour
{


	public GameObject[] trees;
	Vector2 stagePos;
	int currentIndex;
	public float repositioningX;
	int index;
	public float speed;

	// Use this for initialization
	void Start ()
	{
		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		currentIndex = 0;
		index = trees.Length - 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			transform.Translate (-speed, 0, 0);
			if (trees [currentIndex].transform.position.x < -repositioningX * ScaleForDevice.resoulutionFactor) {
				RepositioningOfCoins ();
			}
		}
		
	}

	public void RepositioningOfCoins ()
	{

		float RepositioningDistance = 6.56f *ScaleForDevice.resoulutionFactor;
		trees [currentIndex].transform.position = new Vector2 (trees [index].transform.position.x + RepositioningDistance, trees [currentIndex].transform.position.y);
		// index trails currentIndex, and on wrap it resets to the last tree.
		index = currentIndex;
		currentIndex++;
		if (currentIndex == trees.Length) {
			currentIndex = 0;
			index = trees.Length - 1;
		}
	}
}

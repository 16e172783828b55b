/*
 * Recycles water layer tiles into an endless strip: while the jet flies, a tile past the left
 * threshold jumps to RepostioningDistance beyond the last placed tile. This script doesn't move
 * the tiles itself.
 */
using UnityEngine;

public class WaterLayer : MonoBehaviour {
	public GameObject[] Layer;
	
	
	Vector2 stagePos;
	
	int currentIndex;
	int index;
	public float repositioningX;
	
	
	// Use this for initialization
	void Start () {
		
		
		currentIndex = 0;
		index = Layer.Length-1;
	}
	
	// Update is called once per frame
	void Update () {
		if (JetController.isclicked == true) {
			if (Layer [currentIndex].transform.position.x < -repositioningX * ScaleForDevice.resoulutionFactor) {
				
				RepositioningOfCoins ();
			}
		}
	}
	public float RepostioningDistance;

	public void RepositioningOfCoins()
	{
		
		float reposition = RepostioningDistance * ScaleForDevice.resoulutionFactor;
		
		Layer [currentIndex].transform.position = new Vector2 (Layer [index].transform.position.x + reposition, Layer [currentIndex].transform.position.y);
		
		index = currentIndex;
		currentIndex++;
		// Wrapping resets index to the last tile, which was placed just before tile 0 comes round
		// again.
		if (currentIndex == Layer.Length)
		{
			currentIndex = 0;
			index = Layer.Length-1;
		}
	}
}

/*
 * Scrolls this object left by speed while the jet flies and recycles vines in ring order. Once the
 * vine at currentIndex passes -repositioningX scaled, it moves 5.76 scaled units right of the
 * last-moved vine, at a random height between -3 and -2.5.
 */
using UnityEngine;

public class VinesMovement : MonoBehaviour
{


	public GameObject[] vines;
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
		index = vines.Length - 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			transform.Translate (-speed, 0, 0);
			if (vines [currentIndex].transform.position.x < -repositioningX *ScaleForDevice.resoulutionFactor) {
				RepositioningOfCoins ();
			}
		}
		
	}

	public void RepositioningOfCoins ()
	{
		float randomY = Random.Range (-2.5f, -3f);
		float RepositioningDistance = 5.76f *ScaleForDevice.resoulutionFactor;
		vines [currentIndex].transform.position = new Vector2 (vines [index].transform.position.x + RepositioningDistance, randomY);
		index = currentIndex;
		currentIndex++;
		if (currentIndex == vines.Length) {
			currentIndex = 0;
			index = vines.Length - 1;
		}
	}
}

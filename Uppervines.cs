/*
 * Scrolls a row of vines left while the jet flies and moves the leftmost vine to the right end, so
 * a few vines form an endless strip.
 */
using UnityEngine;

public class Uppervines : MonoBehaviour {

	public GameObject[] vines;


	Vector2 stagePos;

	int currentIndex;
	int index;
	public float repositioningX;


	public float speed;

	// Use this for initialization
	void Start () {


		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		currentIndex = 0;
		index = vines.Length - 1;
	}

	// Update is called once per frame
	void Update () {
		if (JetController.isclicked == true) {
			transform.Translate (-speed, 0, 0);
			if (vines [currentIndex].transform.position.x < -repositioningX * ScaleForDevice.resoulutionFactor) {

				RepositioningOfCoins ();
			}
		}
		
	}

	public void RepositioningOfCoins()
	{

		float reposition = 6.5f * ScaleForDevice.resoulutionFactor;

		// Ring order: the vine at currentIndex goes 6.5 scaled units past the vine at index. With
		// three vines, vine 0 follows vine 2, then vine 1 follows vine 0.
		vines[currentIndex].transform.position = new Vector2(vines[index].transform.position.x + reposition,vines[currentIndex].transform.position.y);

		index = currentIndex;
		currentIndex++;
		if (currentIndex == vines.Length)
		{
			currentIndex = 0;
			index = vines.Length-1;
		}
	}
}

/*
 * Recycles a pool of coins while the jet flies and counts coins the jet touches. Once the coin at
 * currentIndex passes -repositioningX scaled by the resolution factor, it is re-enabled and placed
 * a random 2–6 scaled units right of the previously placed coin, at a random height from minY to
 * maxY. When this object's trigger meets the jet, it disables itself. If it is tagged Coins, it
 * also adds one to ScoreManager.coins and shows the new total.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinsManager : MonoBehaviour
{

	public static CoinsManager instance;
	public GameObject[] coins;
	Vector2 stagePos;
	int currentIndex;
	public float repositioningX;
	int index;
	public float speed;
	[SerializeField]
	Text coinsText;
	public float maxY;
	public float minY;
	public static bool changeCoinSprite = false;
	// Use this for initialization
	 float xDistance;
	void Start ()
	{
		instance = this;
		stagePos = Camera.main.WorldToViewportPoint (Vector2.zero);
		currentIndex = 0;
		index = coins.Length - 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JetController.isclicked) {
			if (coins [currentIndex].transform.position.x < -repositioningX*ScaleForDevice.resoulutionFactor) {
				xDistance = 15;
				changeCoinSprite = true;
				RepositioningOfCoins ();
			}
		}		
	}

	public void RepositioningOfCoins ()
	{
		float randomX = Random.Range (2f, 6f);
		float totalDistance = randomX * ScaleForDevice.resoulutionFactor;
		float randomY = Random.Range (minY, maxY);
		coins [currentIndex].SetActive (true);
		coins [currentIndex].transform.position = new Vector2 (coins [index].transform.position.x + totalDistance, randomY);
		// index trails currentIndex so each coin lands after the last one moved. With 3 coins, 0
		// goes after 2, then 1 after 0, then 2 after 1.
		index = currentIndex;
		currentIndex++;
		Debug.Log ("indsex" + index + currentIndex);
		if (currentIndex == coins.Length) {
			currentIndex = 0;
			index = coins.Length - 1;
		}
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		Debug.Log ("this" + transform.position.x + other.gameObject.name);
		if (other.gameObject.name == "jet") {
			xDistance = 20;
			gameObject.SetActive (false);
			if (this.gameObject.tag == "Coins") {
				ScoreManager.coins = ScoreManager.coins + 1;
				coinsText.text = ScoreManager.coins.ToString ();

			}
		}
	}
}

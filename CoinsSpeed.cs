/*
 * Moves a coin left while JetController.isclicked is set. When the object named "jet" touches it,
 * the coin hides itself, asks CoinsManager to reposition, and plays sound 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsSpeed : MonoBehaviour {
	public float speed;
	[SerializeField]
	private Text coinsText;
	private AudioManager audioManager;
	// Use this for initialization
	void Start () {
		
		audioManager = GameObject.FindObjectOfType<AudioManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(JetController.isclicked){
			transform.Translate(-speed, 0, 0);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "jet") {
			this.gameObject.SetActive(false);
			
			CoinsManager.instance.RepositioningOfCoins();
			audioManager.PlaySound (0);
			
			// Only objects tagged "Coins" add to the shared coin total and refresh its text.
			if(this.gameObject.tag =="Coins"){
				ScoreManager.coins +=1;
				coinsText.text = ScoreManager.coins.ToString();
			}

		}
	}
}

/*
 * Moves a collectable left while JetController.isclicked is set. When it touches the jet, it hides
 * itself, changes the shared coin count, and asks collectables3D to reposition.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectablesSpeed : MonoBehaviour {
	public float speed;
	[SerializeField]
	private Text coinsText;
	// Use this for initialization
	void Start () {
	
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
			
			if(this.gameObject.tag =="Coins"){
				ScoreManager.coins +=1;
				coinsText.text = ScoreManager.coins.ToString();
			}
			else{
				if(ScoreManager.coins>0){
					ScoreManager.coins -=1;
					coinsText.text = ScoreManager.coins.ToString();
					
				}
			}
			collectables3D.instance.RepositioningOfCoins();
			
		}
	}
}

/*
 * Menu handlers: City and Forest each load a fixed scene. ChooseGirl and ChooseBoy hide the main
 * panel, set the jet's sprite and store FemalePlayer as 1 or 0 in PlayerPrefs.
 */
using UnityEngine;

public class SceneSelection : MonoBehaviour
{
	GameObject panel;
	public GameObject mainpanel;
	public GameObject jet;
	public Sprite jetSpriteBoy;
	public Sprite jetsriteGirl;

	public void City ()
	{
		Application.LoadLevel ("FlappyBirdCityBoy");
	}

	public void Forest ()
	{
		Application.LoadLevel ("FlappyBirdForestGirl");
	}

	public void ChooseGirl ()
	{
		Debug.Log ("111111111111111");
		mainpanel.SetActive (false);
		PlayerPrefs.SetInt ("FemalePlayer", 1);
		Debug.LogError ("jp" + PlayerPrefs.GetInt ("FemalePlayer"));
		jet.GetComponent<SpriteRenderer> ().sprite = jetsriteGirl;
	}

	public void ChooseBoy ()
	{
		Debug.Log ("22222222222222222");
		mainpanel.SetActive (false);
		jet.GetComponent<SpriteRenderer> ().sprite = jetSpriteBoy;
		PlayerPrefs.SetInt ("FemalePlayer", 0);
	}
}

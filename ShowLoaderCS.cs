/*
 * Turns on a list of loader objects and then, one by one at half-second steps, hides each loader's
 * first child and shows its second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShowLoaderCS : MonoBehaviour {
	public List<GameObject> loader;

	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
	}
	public void ShowLoaders()
	{
		for (int i = 0; i < loader.Count; i++) 
		{
			loader[i].SetActive(true);
			// Each loader needs at least two children: child 1 is hidden now and shown later by
			// ShowText.
			loader[i].transform.GetChild(1).gameObject.SetActive(false);
			// This runs inside the loop, so one coroutine starts per loader; with 3 loaders, three
			// copies each reveal all 3 loaders.
			StartCoroutine("HideLoader");
		}
	}

	IEnumerator HideLoader()
	{
		for (int i = 0; i < loader.Count; i++) 
		{
			// The wait comes before each reveal, so loader i turns at 0.5 * (i + 1) seconds, such
			// as 1.5 s for the third.
			yield return new WaitForSeconds (0.5f);
			ShowText(loader[i]);
		}
		
	
	}

	void ShowText(GameObject t)
	{
		t.transform.GetChild (0).gameObject.SetActive (false);
		t.transform.GetChild (1).gameObject.SetActive (true);
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Loads the "ScanGame" scene when its OnClick method is called.
 */
using UnityEngine;

public class bear_clicked : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnClick()
	{
		Application.LoadLevel ("ScanGame");
	}
}

/*
 * UI handlers that load LoginScene, set the camera's field of view to 60, hide both balloons, and
 * enable the camera toggle buttons through the ScanUiManager taken from this GameObject in Start.
 */
using UnityEngine;

public class New_ngui_script : MonoBehaviour {
	public Camera maincamera;
	public GameObject speachbaloon,capturebaloon;
	ScanUiManager scanuimanager;
	// Use this for initialization
	void Start () {
		scanuimanager = GetComponent<ScanUiManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void scene_loaded()
	{
		Application.LoadLevel ("LoginScene");
	}
	public void fieldofview()
	{
		maincamera.fieldOfView = 60;

	}
	public void Game_object_off()
	{
		speachbaloon.SetActive (false);
		capturebaloon.SetActive (false);
	}
	public void toggle_between_lock_unlock()
	{
		scanuimanager.CameraToggelButtons (true);
	}
}

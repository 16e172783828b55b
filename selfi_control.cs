/*
 * Swaps the main buttons for the selfie camera buttons and back. Opening also turns off an active
 * object tagged "other", and closing turns on a child named "other" under the object tagged
 * "Model".
 */
using UnityEngine;
using UnityEngine.UI;

public class selfi_control : MonoBehaviour {
	
	public Button Selfiecam_switch;
	public Button Selfiecam_takepic;
	public Button Selfiecam_back;
	public Button unlock;
	public Button screenshot;

	GameObject plane_controller;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	public void show_selfy()
	{
		Selfiecam_switch.gameObject.SetActive(true);
		Selfiecam_takepic.gameObject.SetActive(true);
		Selfiecam_back.gameObject.SetActive(true);

		unlock.gameObject.SetActive(false);
		screenshot.gameObject.SetActive(false);

		// If no active object has the tag "other", nothing is turned off.
		plane_controller=GameObject.FindGameObjectWithTag ("other");
		if(plane_controller!=null)
		{
		plane_controller.SetActive(false);
		}
	}
	public void hide_selfy()
	{
		Selfiecam_switch.gameObject.SetActive(false);
		Selfiecam_takepic.gameObject.SetActive(false);
		Selfiecam_back.gameObject.SetActive(false);

		unlock.gameObject.SetActive(true);
		screenshot.gameObject.SetActive(true);

		// A tag search finds only active objects, so the object turned off in show_selfy is found
		// again as a child of the "Model" object. An object tagged "Model" must exist.
		plane_controller=GameObject.FindGameObjectWithTag ("Model");

		// Transform.Find also finds inactive children.
		Transform p_c = plane_controller.transform.Find ("other");

		if(p_c!=null)
		{
			p_c.gameObject.SetActive(true);
		}

	}
}

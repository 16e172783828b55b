/*
 * Each selection method stores a level number from 1 to 7 in the static Select_level, shows the
 * loading screen and its text, and loads the "ScanGame" scene.
 */
using UnityEngine;

public class Visible_game_level_selection : MonoBehaviour {

	/// <summary>
	/// Being static, the value survives the scene load and is read by other scripts, such as the
	/// skybox and dodecahedron code.
	/// </summary>
	public static int Select_level=0;
	public GameObject loading_screen;
	public GameObject loading_screen_text;
	
	void Start () {
		

	}
	
	void Update () 
	{
		
	}
	public void car_selected()
	{
		Select_level = 1;
		loading_screen.SetActive (true);
		loading_screen_text.SetActive (true);
		// The loading objects are turned on first, so they are visible while the new scene loads.
		Application.LoadLevel ("ScanGame");
		
	}
	public void chinchen_selected()
	{
		Select_level = 2;
		loading_screen.SetActive (true);
		loading_screen_text.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
	public void circulatorysystem_selected()
	{
		Select_level = 3;
		loading_screen.SetActive (true);
		loading_screen_text.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
	public void dianosure_selected()
	{
		Select_level = 4;
		loading_screen_text.SetActive (true);
		loading_screen.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
	public void dodecahydron_selected()
	{
		Select_level = 5;
		loading_screen.SetActive (true);
		loading_screen_text.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
	public void indiagate_selected()
	{
		Select_level = 6;
		loading_screen_text.SetActive (true);
		loading_screen.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
	public void moon_selected()
	{
		Select_level = 7;
		loading_screen_text.SetActive (true);
		loading_screen.SetActive (true);
		Application.LoadLevel ("ScanGame");
	}
}

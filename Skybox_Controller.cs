/*
 * Each frame sets the scene's skybox from the level number that the level selection screen stored
 * in a static field.
 */
using UnityEngine;

public class Skybox_Controller : MonoBehaviour {
	public Material skybox_53;
	public Material skybox_54;
	public Material skybox_55;
	public Material skybox_nil;
	
	void Start () {
	
	}
	
	void Update () 
	{
		// Levels 2, 4 and 6 share skybox_53 and levels 5 and 7 share skybox_55; 0 or any other
		// number leaves the skybox as it is.
		switch(Visible_game_level_selection.Select_level)
		{
		case 1:
			RenderSettings.skybox=skybox_54;
			break;
		case 2:
			RenderSettings.skybox=skybox_53;
			break;
		case 3:
			RenderSettings.skybox=skybox_nil;
			break;
		case 4:
			RenderSettings.skybox=skybox_53;
			break;
		case 5:
			RenderSettings.skybox=skybox_55;
			break;
		case 6:
			RenderSettings.skybox=skybox_53;
			break;
		case 7:
			RenderSettings.skybox=skybox_55;
			break;
		}
	}
}

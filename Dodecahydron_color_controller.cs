/*
 * Keeps six fixed colours and, on request, writes one of them into the "_Color" property of one
 * assigned material, so every renderer sharing that material changes tint together.
 */
using UnityEngine;

public class Dodecahydron_color_controller : MonoBehaviour {
	public Material albedo_dodeca;
	Color blue_custom;
	Color Green_custom;
    Color Red_custom;
	Color White_custom;
	Color Yellow_custom;
	Color Purple_custom;

	
	/// <summary>
	/// The colours are built here, so the colour methods only give the intended tint once Start has
	/// run.
	/// </summary>
	void Start () {
		 blue_custom = new Color32 (0, 233, 255, 255);
		 Green_custom = new Color32 (122, 255, 0, 255);
		 White_custom = new Color32 (255, 255, 255, 255);
		 Yellow_custom = new Color32 (255, 255, 0, 255);
		 Red_custom = new Color32 (215, 0, 31, 255);
		 Purple_custom = new Color32 (228, 103, 255, 255);


	}
	
	void Update () {
	
	}
	public void blue_color()
	{
		// Each colour method changes the material object itself, not a per-renderer copy.
		albedo_dodeca.SetColor ("_Color", blue_custom);
	}
	public void green_color()
	{
		albedo_dodeca.SetColor ("_Color", Green_custom);
	}
	public void white_color()
	{
		albedo_dodeca.SetColor ("_Color", White_custom);
	}
	public void yellow_color()
	{
		albedo_dodeca.SetColor ("_Color", Yellow_custom);
	}
	public void red_color()
	{
		albedo_dodeca.SetColor ("_Color", Red_custom);
	}
	public void purple_color()
	{
		albedo_dodeca.SetColor ("_Color", Purple_custom);
	}

}

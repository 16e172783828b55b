/*
 * Shows one part of a dodecahedron model at a time by turning the mesh renderers of three tagged
 * objects on or off, and sets a matching fact in a text. Each method looks the three objects up
 * again by tag, so the current scene's objects are always used.
 */
using UnityEngine;
using UnityEngine.UI;

public class dodeca_manager_custom : MonoBehaviour {
	GameObject face;
	GameObject verticles;
	GameObject edges;
	public Text mytext_dodeca;

	public GameObject canvas_of;
	
	void Start () {
	
	
	}
	
	void Update () {
	
	}

	public void onclick_Face()
	{
		// Each tag must match an active object that has a MeshRenderer; otherwise the calls that
		// follow fail.
		face=GameObject.FindGameObjectWithTag("face");
		verticles=GameObject.FindGameObjectWithTag("verticles");
		edges=GameObject.FindGameObjectWithTag("edges");
		
		face.GetComponent<MeshRenderer>().enabled=true;
		verticles.GetComponent<MeshRenderer>().enabled=false;
		edges.GetComponent<MeshRenderer>().enabled=false;
		mytext_dodeca.text="A regular dodecahedron has 12 faces";
		
	}
	public void onclick_vertices()
	{
		face=GameObject.FindGameObjectWithTag("face");
		verticles=GameObject.FindGameObjectWithTag("verticles");
		edges=GameObject.FindGameObjectWithTag("edges");
		
		face.GetComponent<MeshRenderer>().enabled=false;
		// The edges stay visible with the vertices, so the points are seen against the frame.
		verticles.GetComponent<MeshRenderer>().enabled=true;
		edges.GetComponent<MeshRenderer>().enabled=true;
		mytext_dodeca.text="A regular dodecahedron has 20 vertices";
		
	}
	public void onclick_Edges()
	{
		face=GameObject.FindGameObjectWithTag("face");
		verticles=GameObject.FindGameObjectWithTag("verticles");
		edges=GameObject.FindGameObjectWithTag("edges");
		
		face.GetComponent<MeshRenderer>().enabled=false;
		verticles.GetComponent<MeshRenderer>().enabled=false;
		edges.GetComponent<MeshRenderer>().enabled=true;
		mytext_dodeca.text="A regular dodecahedron has 30 edges";
		
	}
	public void reset()
	{
		face=GameObject.FindGameObjectWithTag("face");
		verticles=GameObject.FindGameObjectWithTag("verticles");
		edges=GameObject.FindGameObjectWithTag("edges");
		
		// Reset shows faces and edges but leaves the text as it was.
		face.GetComponent<MeshRenderer>().enabled=true;
		verticles.GetComponent<MeshRenderer>().enabled=false;
		edges.GetComponent<MeshRenderer>().enabled=true;
	}

	public void canvas_off()
	{
		// Level 5 is the value stored by dodecahydron_selected, so the canvas is hidden only in
		// that level.
		if (Visible_game_level_selection.Select_level == 5) 
		{
			canvas_of.SetActive (false);
				
		}
	}
}

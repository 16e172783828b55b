/*
 * Drives a model-colouring UI. The two button handlers set Animator integers to swap the button
 * panel and the colour panel. ColorChoosen and OnResetBtnPressed restyle models under ModelParent:
 * each walks the direct children tagged "Model" and edits only the first grandchild's
 * SkinnedMeshRenderer, and only when it is enabled. Both switch that renderer to the shader looked
 * up in Start, so Start must run first.
 */
using UnityEngine;

public class ButtonControllerCS : MonoBehaviour {

	public GameObject ModelParent;
	public GameObject ButtonPanel;
	public GameObject ColorPanel;
    Shader shader1;
    Shader shader2;
	// Use this for initialization
	void Start () {
        shader2 = Shader.Find("Legacy Shaders/Diffuse");
    }

	//++++++++++++++++++++++++++++++++++++
	public void OnColorChoosePressed()
	{
		// Value 1 opens the colour chooser and OnBackPressed sends 2 to return.
		this.ButtonPanel.GetComponent<Animator> ().SetInteger ("color", 1);
		this.ColorPanel.GetComponent<Animator> ().SetInteger ("panel", 1);
	}
	//+++++++++++++++++++++++++++++++++
	public void OnBackPressed()
	{
		this.ButtonPanel.GetComponent<Animator> ().SetInteger ("color", 2);
		this.ColorPanel.GetComponent<Animator> ().SetInteger ("panel", 2);
	}

	//+++++++++++++++++++++++++++++++++
	public void ColorChoosen(int col){
        Color color;
        color = new Color ();
		// Values 1 to 8 pick a built-in colour, and any other value, such as 0 or 9, gets the
		// orange below.
		if(col==1){
			color = Color.red;

		}
		else if(col==2){
				
			color = Color.white ;
		}
		else if(col==3){

			color =  Color.blue;
		}
		else if(col==4){

			color =  Color.yellow;
		}
		else if(col==5){
	
			color =	 Color.black;
		}
		else if(col==6){
	
			color =  Color.green;
		}
		else if(col==7){
	
			color = Color.magenta ;
		}
		else if(col==8){
	
			color = Color.cyan ;
		}
		else{


			color = new Color (1f, 0.47058824f, 0f);
		}

		// GetChild(0) throws if a tagged model has no children.
		foreach (Transform child in ModelParent.transform) {
            if(child.tag == "Model") {
                Debug.Log("vvvv" + child.name);
                if (child.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled == true) {
                    // Reading .material gives this renderer its own material copy, so other
                    // objects sharing the asset keep their colour.
                    child.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.shader = shader2;
                    child.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.color = color;
                }
            }
		}
	}
	//++++++++++++++++++++++++++++++++++++
	public void OnResetBtnPressed(){

		foreach (Transform child in ModelParent.transform) {
            if (child.tag == "Model") {
                if (child.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled == true) {
                    child.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.shader = shader2;
                    // Clearing the texture leaves a plain white surface, whereas ColorChoosen
                    // keeps the texture and tints it.
                    child.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.mainTexture = null;
                    child.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.color = Color.white;
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

	}




}

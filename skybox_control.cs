/*
 * Sets the scene's skybox to one material every frame, so other changes are overwritten.
 */
using UnityEngine;

public class skybox_control : MonoBehaviour {
	public Material skybox_1;
	void Start () {
	
	}
	void Update () {

		RenderSettings.skybox = skybox_1;
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the device camera behind the scan scene: on the camera without AR, it shows the rear
/// camera's picture on cameraTextureRear, and switches it off so that the AR camera can take it.
/// </summary>
public class SwitchBetweenCamera : MonoBehaviour {

	public GameObject cameraTextureRear;
	WebCamTexture rearCamera;

	void OnEnable()
	{
		if (rearCamera == null)
			rearCamera = new WebCamTexture();
		cameraTextureRear.GetComponent<RawImage>().texture = rearCamera;
		cameraTextureRear.SetActive(true);
		rearCamera.Play();
	}

	public void CameraSwitchOff()
	{
		if (rearCamera != null)
			rearCamera.Stop();
	}
}

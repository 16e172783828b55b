using UnityEngine;

/// <summary>
/// The scan scene's selfie and screenshot. Skeleton: the selfie issue writes its work.
/// </summary>
public class SaveImage : MonoBehaviour {

	public static SaveImage Instance;
	public bool isImageAlreadyCaptured;

	void Awake()
	{
		Instance = this;
	}

	public void SelfieCanvasCrossAndShareButton(bool state) { }
	public void CaptureScreenShot(string imageName) { }
	public void SelfiCanvasCross() { }
	public void SetDinoActive(bool state) { }
}

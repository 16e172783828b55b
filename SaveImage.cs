using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

/// <summary>
/// The scan scene's selfie and screenshot: captures the screen, shows the picture on the selfie
/// canvas in place of the model (the dinosaur), and hands it to the share plug-in.
/// </summary>
public class SaveImage : MonoBehaviour {

	public static SaveImage Instance;
	public bool isImageAlreadyCaptured;
	public GameObject selfieCanvas;
	public GameObject crossButton;
	public GameObject shareButton;
	GameObject dino;
	public Image capturedImage;

	void Awake()
	{
		Instance = this;
	}

	public void SelfieCanvasCrossAndShareButton(bool state)
	{
		crossButton.SetActive(state);
		shareButton.SetActive(state);
	}

	public void CaptureScreenShot(string imageName)
	{
		StartCoroutine(Capture(imageName));
	}

	IEnumerator Capture(string imageName)
	{
		// Unity writes the capture at the end of the frame, so the picture is read on the next one.
		Application.CaptureScreenshot(imageName + ".png");
		yield return null;
		string path = Application.persistentDataPath + "/" + imageName + ".png";
		Texture2D picture = new Texture2D(Screen.width, Screen.height);
		picture.name = imageName;
		picture.LoadImage(File.ReadAllBytes(path));
		capturedImage.sprite = Sprite.Create(picture, new Rect(0, 0, picture.width, picture.height), new Vector2(0.5f, 0.5f));
		selfieCanvas.SetActive(true);
		// A second capture (share) finds the model already hidden: the one hidden first is kept.
		if (dino == null)
			dino = GameObject.FindWithTag("Model");
		SetDinoActive(false);
		SelfieCanvasCrossAndShareButton(true);
		AndroidJavaClass ajc = new AndroidJavaClass("com.share.shareapp.MainActivity");
		ajc.CallStatic<string>("share", "file://" + path, string.Empty);
	}

	public void SelfiCanvasCross()
	{
		selfieCanvas.SetActive(false);
		isImageAlreadyCaptured = false;
	}

	public void SetDinoActive(bool state)
	{
		if (dino != null)
			dino.SetActive(state);
	}
}

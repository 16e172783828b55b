/*
 * Hides a speech bubble four seconds after it is enabled, storing 1 or 2 under
 * EmailLogin.currentUserId in PlayerPrefs depending on the object's name, and turns the seeking
 * screen on when the sprite on FTU Images is FTUX1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeechBubbleManager : MonoBehaviour
{
	string spriteNameForFTU;

	void OnEnable ()
	{
		// Cancelling first stops a re-enable from queueing a second pending hide.
		CancelInvoke ("HideBubble");
		Invoke ("HideBubble", 4);


		Invoke ("GetSpriteName", 0.5f);


	}

	void GetSpriteName ()
	{
		spriteNameForFTU = GameObject.Find ("FTU Images").GetComponent<Image> ().sprite.name;
		print ("Mera name 0 " + spriteNameForFTU);
	}

	public void HideBubble ()
	{
		if (transform.name == "SpeachBaloon") 
		{
			PlayerPrefs.SetInt (EmailLogin.currentUserId, 1);
		} else if (transform.name == "CaptureBaloon") 
		{
			PlayerPrefs.SetInt (EmailLogin.currentUserId, 2);
		}

		if (GameObject.Find ("FTU Images").GetComponent<Image> ().sprite.name == "FTUX1") 
		{
			ScanGameManager.scanGameManager.SeekingScreenState (true);
		}

		gameObject.SetActive (false);
	}


	void OnDisable ()
	{
		if (transform.name == "SpeachBaloon") 
		{
			PlayerPrefs.SetInt (EmailLogin.currentUserId, 1);
		} else if (transform.name == "CaptureBaloon") 
		{
			PlayerPrefs.SetInt (EmailLogin.currentUserId, 2);
		}
		// Stops a queued hide from firing after the bubble has already been turned off.
		CancelInvoke ("HideBubble");
	}

}

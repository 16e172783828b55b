/*
 * Handles menu, profile and scan buttons by showing or hiding the two in/out buttons and sliding
 * the right panel through its animator.
 */
using UnityEngine;

public class ScanMenuController : MonoBehaviour {

	public GameObject leftSidePanle;
	public GameObject bottomSideInOutButton;
	public GameObject leftSideInOutButton;
	public Animator rightSideAnimator;

	void Start () {
		
	}

	/// <summary>
	/// Only logs the current scene index; scene changes happen in ChangeScene.
	/// </summary>
	public void Logout()
	{
		Debug.LogError("loadlevel"+Application.loadedLevel);
	}
	
	void ChangeScene()
	{	
		Application.LoadLevel("LoginScene");
	}

	/// <summary>
	/// Order: the shared menu screen is opened first, then the right panel slides via the
	/// "LeftRight" animator flag, the two buttons are hidden, and a click sound plays.
	/// </summary>
	public void PressMenuButton()
	{
        ShowAllScreens.instance.PressMenuOnScanGame();
		rightSideAnimator.SetBool("LeftRight",true);
		oldCanvasElementsOffOn(false);
        SoundHandler.soundHandler.ButtonClickSound();
    }

	/// <summary>
	/// Restores the buttons; the animator flag is not changed here.
	/// </summary>
	public void ScanGameButtonAfterMenuButton()
	{
        SoundHandler.soundHandler.ButtonClickSound();
        oldCanvasElementsOffOn(true);
	}
	public void ProfileButtonClicked()
	{
		oldCanvasElementsOffOn(false);
		rightSideAnimator.SetBool("LeftRight",true);
	}

	public void ContinueButtonsOnProfilesScreens()
	{
		oldCanvasElementsOffOn(true);
    }

	public void SkipButtonsOnProfilesScreens()
	{
		oldCanvasElementsOffOn(true);
	}

    /// <summary>
    /// Single place that shows or hides both in/out buttons together, so they never differ.
    /// </summary>
    public void oldCanvasElementsOffOn(bool state)
	{
		leftSideInOutButton.SetActive(state);
		bottomSideInOutButton.SetActive(state);
	}
	
}

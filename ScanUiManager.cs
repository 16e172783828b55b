/*
 * Switches the scan scene between AR camera mode (unlock) and normal camera mode (lock) by
 * swapping button sets, toggling cameras, the seeking screen and the animation canvases. It also
 * steps through first-time tutorial images, handles screenshot sharing and scene changes, and
 * reacts to the Escape and Delete keys. Shared state is the ScanGameManager singleton cached in
 * Start, the canvas references read from ScanSceneLoadSelection, and ftuCounter, which only grows
 * through the image list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

using UnityEngine.CrossPlatformInput;

public class ScanUiManager : MonoBehaviour
{
    /// <summary>
    /// Loaded from Resources "FTUScreens/&lt;name&gt;" in array order.
    /// </summary>
    private string[] FTUImagesNames = new string[] { "FTUX1", "FTUX2", "FTUX3", "FTUX4", "FTUX5" };
    [SerializeField]
    private Image FTUImageBox;


    public Button lockButton, unlockedButton, cameraCaptureButton, cameraOpenButton, profileButton, profileButtonOfLandingScreen;
    public Button backbutton_custom, lockbutton_custom, screenshotbutton_custom, unlockbutton_custom;
   
    public GameObject CaptureImageBubble, ScanARMessage, seekingScreen, Toggle_screen;

    public SwitchBetweenCamera switchBetweenCamera;
    public Text debugText;
    private ScanGameManager scanGameManager;
    private GameObject animationCanvas;
    private GameObject animationCanvas_new;
    /// <summary>
    /// Index of the next tutorial image, from 0 up to 5; FTUPannelHandler and ftuCounterIncrementer
    /// both advance it.
    /// </summary>
    private int ftuCounter=0;

   /// <summary>
   /// Static, so the value outlives the scene load that MenuButton starts.
   /// </summary>
   public static bool fromMenuButton=false;
   ScanPanelSwipeDetection scanpanelswipedetection;


   private void Start()
    {
       scanpanelswipedetection = GetComponent<ScanPanelSwipeDetection>();


        // GetInt returns 0 for a missing key, so this sets the flag on the first launch only.
        if (PlayerPrefs.GetInt("IsFirstTimeOpen") == 0)
        {
            PlayerPrefs.SetInt("IsFirstTimeOpen", 1);
        }
        scanGameManager = ScanGameManager.scanGameManager;

        if (EmailLogin.loginType == null)
        {
            profileButton.interactable = false;
            profileButtonOfLandingScreen.interactable = false;
        }

        // Start shows the first tutorial image, FTUX1.
        FTUPannelHandler();


       
    }




    /// <summary>
    /// Exactly one of the two buttons is interactable: true enables unlock, false enables lock.
    /// </summary>
    public void CameraToggelButtons(bool status)
    {
        lockButton.interactable = !status;
        unlockedButton.interactable = status;
    }


    /// <summary>
    /// The switch to AR runs in two stages: buttons swap and the camera turns off now, and the AR
    /// camera turns on 1.5 s later through Invoke by method name.
    /// </summary>
    public void UnLockSelected_ARCameraEnable()
    {
        screenshotbutton_custom.gameObject.SetActive(false);
        unlockbutton_custom.gameObject.SetActive(false);
        backbutton_custom.gameObject.SetActive(true);
        lockbutton_custom.gameObject.SetActive(true);
        switchBetweenCamera.CameraSwitchOff();


        SoundHandler.soundHandler.ButtonClickSound();
        Invoke("UnLockSelected_ARCameraEnableDelay", 1.5f);
    }


    public void UnLockSelected_ARCameraEnableDelay()
    {
        CameraToggelButtons(true);
        cameraOpenButton.interactable = false;
        cameraCaptureButton.interactable = false;
       
        cameraCaptureButton.gameObject.SetActive(false);
        cameraOpenButton.gameObject.SetActive(false);

        ScanGameMode.scanGameMode.SwitchScanGameMode();
        scanGameManager.ARCameraToggle(true);
        // The animationCanvas field is set only in AnimationCanvasHandleOn; before the first lock
        // it is null, so this only writes the debug message.
        AnimationCanvasHandleOff();
        switchBetweenCamera.cameraTextureRear.SetActive(false);
        SeekingScreenState(true);
    }

    public void LockSelected_NormalCameraEnbale()
    {
        SoundHandler.soundHandler.ButtonClickSound();
     
        CameraToggelButtons(false);
        cameraOpenButton.interactable = true;
        screenshotbutton_custom.gameObject.SetActive(true);
        unlockbutton_custom.gameObject.SetActive(true);
        backbutton_custom.gameObject.SetActive(false);
        lockbutton_custom.gameObject.SetActive(false);
        cameraCaptureButton.interactable = false;
        // Fetched again here because this can run while the field is still null, for example
        // before Start.
        if (scanGameManager == null)
        {
            scanGameManager = ScanGameManager.scanGameManager;
        }
        scanGameManager.ARCameraToggle(false);
        ScanGameMode.scanGameMode.SwitchScanGameMode();
        scanGameManager.InstatiateableObjectWhenLockSelected();
        AnimationCanvasHandleOn();

        if (PlayerPrefs.GetInt("FirstTimeUser") == 1)
        {
            ShowCaptureImageBubble();
        }
        SeekingScreenState(false);

        // Each switch to lock mode advances the tutorial by one image.
        FTUPannelHandler();
        // The seeking screen is cleared again 0.5 s after the mode switch.
        Invoke("SeekingScreenAgainFalse", 0.5f);
    }

    private void SeekingScreenAgainFalse()
    {
        SeekingScreenState(false);
    }


    public void ShowCaptureImageBubble() 
    {
        CaptureImageBubble.SetActive(true);
    }




    void AnimationCanvasHandleOn()
    {
        // Both canvases are read again from the statics on every call.
        animationCanvas = ScanSceneLoadSelection.animationCanvas;
        animationCanvas_new = ScanSceneLoadSelection.animationCanvas_new;
        if (animationCanvas != null)
        {
            
            animationCanvas.SetActive(true);
            animationCanvas_new.SetActive(true);

        }
        else
        {
            debugText.text = "anima not found";
        }
    }




    public void AnimationCanvasHandleOff()
    {
        if (animationCanvas != null)
        {
            
            animationCanvas.SetActive(false);
        }
        else
        {
            debugText.text = "anima not found";
        }
    }


    public void LoginScene()
    {
        Application.LoadLevel("LoginScene");
       
    }
    public void MenuButton()
    {
        fromMenuButton = true;
        Debug.LogError("MenuButton"+fromMenuButton);
        LoginScene();
    }
    
    public void Update()
    {
        // Escape reloads the scan scene; Delete erases all PlayerPrefs, first-time flags included.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ScanGame");
        }

        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
            Debug.LogError("Deleted All");
        }
    }

   
    public void ExploreUrl()
    {
        SoundHandler.soundHandler.ButtonClickSound();
        Application.OpenURL(constants.Url_Kube);
    }

    public void ExitApp()
    {
        Application.Quit();
    }

    public void ShareScreenShoot()
    {
        SoundHandler.soundHandler.ButtonClickSound();
        SaveImage.Instance.SelfieCanvasCrossAndShareButton(false);
        SaveImage.Instance.isImageAlreadyCaptured = true;  
        SaveImage.Instance.CaptureScreenShot("KubeLatest");

    }



    public void CloseScreenShot()
    {
        ChangeCameraFlag.changeCameraFlag.ChangeFlag(CameraClearFlags.Skybox);
        SoundHandler.soundHandler.ButtonClickSound();
        SaveImage.Instance.SelfiCanvasCross();
        SaveImage.Instance.SetDinoActive(true);
    }

    public void SeekingScreenState(bool state)
    {
        // The seeking screen and Toggle_screen are always in opposite states.
        seekingScreen.SetActive(state);
        if (state)
            Toggle_screen.SetActive(false);
        else
            Toggle_screen.SetActive(true);
    }

    public void LockButtonIntrackable(bool state)
    {
        unlockedButton.interactable = state;

    }
    public void FTUPannelHandler()
    {
        // After the fifth image further calls do nothing: a counter of 4 shows FTUX5 and becomes
        // 5, and the next call returns at once.
        if (ftuCounter >= FTUImagesNames.Length)
            return;

            FTUScreenSetter(FTUImagesNames[ftuCounter]);
            ftuCounter++;
        print("ftuCounter" + ftuCounter);
    }

    /// <summary>
    /// Advances past one image without showing it.
    /// </summary>
    public void ftuCounterIncrementer()
    {
        ftuCounter++;
        
    }

    void FTUScreenSetter(string imageName)
    {
        if (!FTUImageBox.isActiveAndEnabled)
        {
            Invoke("DelayInTrue", 0.01f);   // To handle the exceptional case when FTU is
                                            //disabled and can't be enabled without invoking.
        }
        // The sprite goes onto the first child's Image right away, even when activation is
        // deferred; a missing image file yields a null sprite.
        Sprite spr = Resources.Load<Sprite>("FTUScreens/" + imageName);
        FTUImageBox.transform.GetChild(0).GetComponent<Image>().sprite = spr;
    }

    void DelayInTrue()
    {
        FTUImageBox.gameObject.SetActive(true);
    }



    public void ShareScreenshoot_custom()
    {

        // Wait sets the Skybox clear flag, waits one second, then shares through ShareScreenShoot.
        StartCoroutine(Wait(1));
    }

    IEnumerator Wait(float seconds )
    {
        ChangeCameraFlag.changeCameraFlag.ChangeFlag(CameraClearFlags.Skybox);
        yield return new WaitForSeconds(seconds);
        ShareScreenShoot();

    }
}

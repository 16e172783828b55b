/*
 * Builds the scan scene from the folder picked earlier: Awake loads every asset under "Selection
 * Of ScanGame/<scanGameFolderName>/" in Resources and instantiates each one, then finds two
 * canvases by tag, hides them and keeps them in statics. Start asks ShowAllScreens to list models
 * for the same folder.
 */
using System;
using UnityEngine;
using Vuforia;
using UnityEngine.EventSystems;
 
public class ScanSceneLoadSelection : MonoBehaviour
{

    private UnityEngine.Object[] objectsToBeInstantiate;       // array of objects which are to be instantiate 

    [HideInInspector]
    public static GameObject animationCanvas;                 // canvas for the animation 
    [HideInInspector]
    public static GameObject animationCanvas_new;

    private string pathOfAssets = "Selection Of ScanGame/";


    private void Awake()
    {
        Debug.LogError("Awake " + ScanSceneSaveSelection.scanGameFolderName);


        objectsToBeInstantiate = Resources.LoadAll(pathOfAssets + ScanSceneSaveSelection.scanGameFolderName + "/");
      
       
        foreach (GameObject x in objectsToBeInstantiate) 
        {
            Instantiate(x);
        }


        // FindGameObjectWithTag finds only active objects, so once these are deactivated,
        // ScanUiManager reaches them through these statics.
        animationCanvas = GameObject.FindGameObjectWithTag("AnimationCanvas");
        animationCanvas_new = GameObject.FindGameObjectWithTag("anmiationcanvasnew");

        if (animationCanvas != null)
        {
       
            animationCanvas.SetActive(false);
        }

        if (animationCanvas_new != null)
        {
    
            animationCanvas_new.SetActive(false);
        }
    }


    void Start()
    {
        ShowAllScreens.instance.ScreenListOfAvailableModels(ScanSceneSaveSelection.scanGameFolderName);
    }
}

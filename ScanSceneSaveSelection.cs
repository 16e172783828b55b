using UnityEngine;

public class ScanSceneSaveSelection : MonoBehaviour {


    public static string scanGameFolderName;    // used to find the name of the folder which is selected for the scan mode

    public void ScanLevelSelected(string levelToBeLoaded) 
    {
        // Set before the load because the next scene reads it in Awake.
        scanGameFolderName = levelToBeLoaded;

        Application.LoadLevel("ScanGame");
    }


}

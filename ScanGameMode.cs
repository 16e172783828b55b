/*
 * Keeps a scan mode flag that alternates between AR and non-AR on each call, exposed through a
 * static reference set in Start.
 */
using UnityEngine;

public class ScanGameMode : MonoBehaviour {
    public enum enumScanGameMode
    {
        ArMode,WithoutAr
    }
    public enumScanGameMode enumScanGameModeObj;

    public static ScanGameMode scanGameMode;
    
    bool toggle = false;
    // Use this for initialization
    void Start () {
        scanGameMode = this;
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void SwitchScanGameMode()
    {
        // toggle starts false, so the first call gives WithoutAr and sets toggle true; the second
        // call gives ArMode, and so on.
        enumScanGameModeObj = (toggle)? enumScanGameMode.ArMode : enumScanGameMode.WithoutAr;
        toggle = !toggle;      
    }
}

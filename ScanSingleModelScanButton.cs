using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScanSingleModelScanButton : MonoBehaviour
{
    /// <summary>
    /// Static, so the picked name outlives scene loads.
    /// </summary>
    public static string scanObjectName; 

    public void ScanModelSelected()
    {
        scanObjectName = transform.name;
        ShowAllScreens.instance.InstiatePerTracker(scanObjectName);
    }
}

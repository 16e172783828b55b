using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScanSingleModelScanButton : MonoBehaviour
{
    /// <summary>
    /// Static, so a value would outlive scene loads.
    /// </summary>
    public static string scanObjectName; 

    public void ScanModelSelected()
    {
    }
}

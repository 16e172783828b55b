/*
 * Copies the five progress strings from the shared ProgressRecord into five assigned UI texts when
 * ShowProgress is called, so the screen shows the values as of that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressShow : MonoBehaviour
{
    public Text valueHOTS;
    public Text valuePS;
    public Text valueEA;
    public Text valueCR;
    public Text valueV;

    public void ShowProgress()
    {
        Debug.LogError("Awake");
        valueHOTS.text=ProgressRecord.Instance.progressHOTS;
        valuePS.text = ProgressRecord.Instance.progressPS;
        valueEA.text = ProgressRecord.Instance.progressEA;
        valueCR.text = ProgressRecord.Instance.progressCR;
        valueV.text = ProgressRecord.Instance.progressV;
    }
}

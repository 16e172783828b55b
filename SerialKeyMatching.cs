/*
 * Sends a typed serial key, together with EmailLogin.IndexOfScanScene, to
 * EmailLogin.CheckActivationKey. The Next button stays disabled from submission until ClearField
 * empties the field, hides the Loading object and re-enables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SerialKeyMatching : MonoBehaviour{
    [SerializeField]
    private InputField firstValue;
    public GameObject NextButton;
    private string enteredKey;
    private bool isValidSerialKey;

	public ScanSceneSaveSelection scanSceneSaveSelection;
    /// <summary>
    /// Matching the sublevel serial key
    /// </summary>
    public void MatchKey()
    {
        // Next cannot start another submission until ClearField re-enables it.
        NextButton.GetComponent<Button>().interactable = false;
        enteredKey = firstValue.text;
        Debug.Log("MAtch  " + enteredKey);
        MatchSerialKey(enteredKey);
    }

    public void MatchSerialKey(string enteredKey)
    {
        EmailLogin.emailLogin.CheckActivationKey(EmailLogin.IndexOfScanScene, enteredKey);
    }

    public void ClearField()
    {
        firstValue.text = string.Empty;
        // The Loading object must be active here, since GameObject.Find only finds active objects.
        GameObject.Find("Loading").SetActive(false);
        NextButton.GetComponent<Button>().interactable = true;

    }
   
}

/*
 * Sends a verification code to EmailLogin, shows a loading indicator, and one second later empties
 * the input field and hides the indicator. Cancel logs out and deletes stored preferences, and
 * resend asks EmailLogin to send a new code.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckVerificationCode : MonoBehaviour {

    [SerializeField]
    private InputField fieldValue;
    private string code;
    public GameObject loading;
    private DeletePreferences deletePreferences;
    public GameObject verification_code;

    void Start()
    {
        deletePreferences = new DeletePreferences();
    }

    public void MatchCode()
    {
        // The code is read from a UILabel on verification_code, not from fieldValue. This local
        // variable shadows the unused field of the same name.
        string code = verification_code.GetComponent<UILabel>().text;
        loading.SetActive(true);
        EmailLogin.emailLogin.CheckVerificationCode(code);
        // Invoke calls ClearField by its name, so renaming that method breaks all three delayed
        // clears in this class.
        Invoke("ClearField",1f);
    }

    public void PressCancel()
    {
        ShowAllScreens.instance.LogOut();
        deletePreferences.DeleteSelectedPreferences();
        Invoke("ClearField", 1f);
    }

    public void ResendCode()
    {
        EmailLogin.emailLogin.ResendVerificationCode();
        CustomizeExperienceForParent.instance.SetValueForMessageBox("Code Has been Send to Your Emailid");
        Invoke("ClearField", 1f);
    }

    public void ClearField()
    {
        fieldValue.text = string.Empty;
        loading.SetActive(false);
        
    }
}

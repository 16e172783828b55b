/*
 * Holds the parent's name and gender form and the message box that both profile forms use for
 * validation errors. ExperienceForParent validates the three fields and, if they pass, sends them
 * to EmailLogin with the caller's tag. GetDataFromParent fills the form from the decoded
 * "ParentProfile" when the login is by parent. Otherwise it hands over to the child form's
 * GetDataOfChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeExperienceForParent : MonoBehaviour
{
    public static CustomizeExperienceForParent instance;
    [SerializeField]
    private InputField firstNameFieldText;
    [SerializeField]
    private InputField lastNameFieldText, genderFieldText;
    [SerializeField]
    private Text errorInformation;


    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    #region CUSTOMIZEEXPERIENCE
    /// <summary>
    /// The click sound plays whether or not validation passed.
    /// </summary>
    public void ExperienceForParent(string callIntiateBy)
    {
        if (CheckMandatoryFields())
            EmailLogin.emailLogin.CustomizeExperienceforparent(firstNameFieldText.text, lastNameFieldText.text, genderFieldText.text, callIntiateBy);
        SoundHandler.soundHandler.ButtonClickSound();
    }

    /// <summary>
    /// Stops at the first problem found, checking empty fields before gender, and shows one message
    /// for it; gender is accepted as "male" or "female" in any letter case.
    /// </summary>
    bool CheckMandatoryFields()
    {
        bool isValidationTrue = true;
        if (firstNameFieldText.text == string.Empty ||
            lastNameFieldText.text == string.Empty ||
            genderFieldText.text == string.Empty)
        {
            isValidationTrue = false;
            SetValueForMessageBox("All Field Are mandatory");
            Debug.Log(firstNameFieldText.text + lastNameFieldText.text + genderFieldText.text);
            return isValidationTrue;
        }
        if (genderFieldText.text.ToLower().Equals("male") || genderFieldText.text.ToLower().Equals("female"))
        {
            isValidationTrue = true;
        }
        else
        {
            SetValueForMessageBox("Gender is not valid, Please enter Male or Female");
            isValidationTrue = false;
            return isValidationTrue;
        }
        return true;
    }

    #endregion

    public void GetDataFromParent()
    {
        // A parent login loads and shows the parent profile; any other login goes to the child
        // form, which needs its instance already set.
        if (ShowAllScreens.isLoginByparent)
        {
            EmailLogin.parentData = EncodeData.Instance.Decode<OfflineDataManager.ParentData>("ParentProfile");
            firstNameFieldText.text = EmailLogin.parentData.fName;
            lastNameFieldText.text = EmailLogin.parentData.lName;
            genderFieldText.text = EmailLogin.parentData.gender;
            ShowAllScreens.instance.ShowProfile();
        }
        else
        {
            CustomizeExperienceForChild.instance.GetDataOfChild();
        }
    }

    /// <summary>
    /// Takes the same skip route as the child form, then plays the click sound after the screen
    /// change.
    /// </summary>
    public void PressSkip()
    {
        ClearAllField();
        if (Application.loadedLevel == 1)
        {
            ShowAllScreens.instance.DeactivateAllScreen();
        }
        else
        {
            ShowAllScreens.instance.PressSkipAsChild();
        }
        SoundHandler.soundHandler.ButtonClickSound();
    }

   
    #region CLEARFIELD
    public void ClearAllField()
    {
        firstNameFieldText.text = lastNameFieldText.text = genderFieldText.text = string.Empty;

    }
    #endregion


    public void HideErrorBox()
    {
        // The text's parent object is what gets hidden, so the message text must sit under the box
        // object for the whole box to disappear.
        errorInformation.transform.parent.gameObject.SetActive(false);
    }

    public void SetValueForMessageBox(string message)
    {
        errorInformation.transform.parent.gameObject.SetActive(true);
        errorInformation.text = message;
        // The box hides itself 3 seconds after the newest message; a newer one restarts the timer.
        CancelInvoke("HideErrorBox");
        Invoke("HideErrorBox", 3);
    }


}

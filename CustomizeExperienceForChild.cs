/*
 * Collects a child's profile from seven input fields, validates it, and passes it to EmailLogin as
 * either a new child entry or an edit of the saved one. GetDataOfChild chooses between these using
 * the stored child id. It sets the static editchild flag and, for an existing child, fills the
 * fields from the decoded "ChildProfile". CustomizeInformationForChild reads that flag to pick the
 * EmailLogin call. Errors appear in the parent form's message box, so both components must have
 * run Start first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeExperienceForChild : MonoBehaviour
{
    /// <summary>
    /// Set in Start; the parent form's GetDataFromParent reaches this component through it, so it
    /// must be set before that call.
    /// </summary>
    public static CustomizeExperienceForChild instance;
    bool isPressSkip;
    /// <summary>
    /// Static, so it outlives this component; loading a saved profile sets it, and opening the form
    /// blank for a child with no saved id clears it.
    /// </summary>
    static bool editchild;

    /// <summary>
    /// Receives the parsed grade from TryParse; when the grade text is not numeric it ends up 0.
    /// </summary>
    int grade;
    [SerializeField]
    private InputField firstNameFieldText;
    [SerializeField]
    private InputField lastNameFieldText;
    [SerializeField]
    private InputField genderFieldText;
    [SerializeField]
    private InputField ageFieldText;
    [SerializeField]
    private InputField gradeFieldText;
    [SerializeField]
    private InputField schoolFieldText;
    [SerializeField]
    private InputField cityFieldText;

    string gradeField;
    // Use this for initialization
    void Start()
    {
        instance = this;

    }


    #region EXPERIENCE FOR CHILD

    /// <summary>
    /// Does nothing further when validation fails, because the message has already been shown; the
    /// caller's tag is forwarded unchanged to whichever EmailLogin call runs.
    /// </summary>
    public void CustomizeInformationForChild(string callIntiatior)
    {
        if (CheckMandatoryFields())
        {
            if (!editchild)
            {
                EmailLogin.emailLogin.CustomizeExperienceForChildInfo(firstNameFieldText.text, lastNameFieldText.text, ageFieldText.text, gradeFieldText.text, cityFieldText.text, schoolFieldText.text, genderFieldText.text, callIntiatior);
            }
            else
            {
                Debug.Log("edithild");
                EmailLogin.emailLogin.EditChildProfile(firstNameFieldText.text, lastNameFieldText.text, ageFieldText.text, gradeFieldText.text, cityFieldText.text, schoolFieldText.text, genderFieldText.text, callIntiatior);
            }


        }
    }

    public void GetDataOfChild()
    {
        // A child id of "0" or empty means there is no saved child, so the form opens as a new
        // entry and its fields are left as they were.
        if (EmailLogin.childID == "0"||EmailLogin.childID==string.Empty)
        {
            editchild = false;
            ShowAllScreens.instance.LogInForChild();
        }
        else
        {

            // The saved profile is decoded into the shared EmailLogin.childData before the fields
            // are copied from it, so the form opens with the stored values ready to edit.
            EmailLogin.childData = EncodeData.Instance.Decode<OfflineDataManager.ChildData>("ChildProfile");
            editchild = true;
            firstNameFieldText.text = EmailLogin.childData.fName;
            lastNameFieldText.text = EmailLogin.childData.lName;
            genderFieldText.text = EmailLogin.childData.gender;
            ageFieldText.text = EmailLogin.childData.age;
            gradeFieldText.text = EmailLogin.childData.grade;
            schoolFieldText.text = EmailLogin.childData.school;
            cityFieldText.text = EmailLogin.childData.city;

            ShowAllScreens.instance.LogInForChild();
        }
    }

    /// <summary>
    /// Checks in a fixed order and stops at the first failure, showing one message: all seven
    /// fields non-empty, then gender "male" or "female" in any letter case, then grade, then age.
    /// </summary>
    bool CheckMandatoryFields()
    {
        bool isValidationTrue = true;
        gradeField = gradeFieldText.text.ToLower();
        print("fisss 1 " + firstNameFieldText.text);
        print("fisss 1 " + lastNameFieldText.text);
        print("fisss 1 " + ageFieldText.text);
        print("fisss 1 " + genderFieldText.text);
        print("fisss 1 " + gradeFieldText.text);
        print("fisss 1 " + cityFieldText.text);
        print("fisss 1 " + schoolFieldText.text);

        if (firstNameFieldText.text == string.Empty ||
            lastNameFieldText.text == string.Empty || ageFieldText.text == string.Empty ||
            genderFieldText.text == string.Empty ||
            gradeFieldText.text == string.Empty ||
            cityFieldText.text == string.Empty ||
            schoolFieldText.text == string.Empty)
        {
            isValidationTrue = false;
            CustomizeExperienceForParent.instance.SetValueForMessageBox("All Fields Are Mandatory");
            return isValidationTrue;
        }
        if (genderFieldText.text.ToLower().Equals("male") || genderFieldText.text.ToLower().Equals("female"))
        {
            isValidationTrue = true;
        }
        else
        {
            CustomizeExperienceForParent.instance.SetValueForMessageBox(" Gender is not valid, Please enter Male or Female");
            isValidationTrue = false;
            return isValidationTrue;
        }
        bool isGradeNumber;
        // A grade is valid as an integer from 1 to 12 or as one of the listed names after
        // lowercasing; for example "UKG" becomes "ukg", matches no name and is rejected, while
        // "U.K.G" passes.
        isGradeNumber = int.TryParse(gradeFieldText.text, out grade);
        if (!isGradeNumber)
        {
            if (gradeField.Equals("l.k.g") || gradeField.Equals("lowerkindergarden") || gradeField.Equals("u.k.g") || gradeField.Equals("upperkindergarden") || gradeField.Equals("nursery"))
            {
                isValidationTrue = true;
            }
            else
            {
                CustomizeExperienceForParent.instance.SetValueForMessageBox("Grade hints:Nursery ,l.k.g to 12");
                isValidationTrue = false;
                return isValidationTrue;
            }
        }
        else {
            // Example: "0" and "13" parse as integers but fall outside 1 to 12, so they get the
            // grade hint.
            if (grade < 1 || grade > 12) {
                CustomizeExperienceForParent.instance.SetValueForMessageBox("Grade hints:Nursery ,l.k.g to 12");
                isValidationTrue = false;
                return isValidationTrue;

            }
        }
        int age;
        // Age must parse as an integer from 3 to 18 inclusive; "2", "19" and "ten" all fail with
        // the same message.
        if (!int.TryParse(ageFieldText.text, out age) || age < 3 || age > 18)
        {
            CustomizeExperienceForParent.instance.SetValueForMessageBox("Age Must be between 3 to 18");
            isValidationTrue = false;
            return isValidationTrue;
        }
        return isValidationTrue;
    }
    #endregion



    /// <summary>
    /// Empties the form and then leaves it: in scene index 1 by hiding every screen, elsewhere
    /// through the child skip path on ShowAllScreens.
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
    }

    
    public void ClearAllField()
    {
        firstNameFieldText.text = lastNameFieldText.text = genderFieldText.text =
        ageFieldText.text = gradeFieldText.text = schoolFieldText.text = cityFieldText.text = string.Empty;
    }



}

/*
 * Collects a child's first name, last name, gender, age, grade, school and city from seven input
 * fields, validates them, and passes them to EmailLogin.emailLogin.AddChildInfo along with the
 * caller's tag. Validation failures are reported through CustomizeExperienceForParent's message
 * box, and nothing is saved. Skipping clears every field and sends the user to a screen that
 * depends on the loaded scene. Start publishes the instance in a static field for other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class AddChildInformation : MonoBehaviour {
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
    int grade;
    bool isPressSkip;
	public static AddChildInformation allChildInfo;
	string gradeField;
    // Use this for initialization
    void Start ()
    {
        // Other scripts can reach this component through the static field only after its Start has
        // run.
        allChildInfo = this;
	}

   public void PressContinueToSaveChildInfo(string callInitiateBy)
    {
        // The if covers only the save call. The click sound below plays whether or not validation
        // passes. Note that city is passed before school, so the argument order differs from the
        // field order.
        if(CheckMandatoryFields())
        EmailLogin.emailLogin.AddChildInfo(firstNameFieldText.text,lastNameFieldText.text, genderFieldText.text, ageFieldText.text, gradeFieldText.text, cityFieldText.text, schoolFieldText.text,callInitiateBy);
        SoundHandler.soundHandler.ButtonClickSound(0, 1);
        

    }

    /// <summary>
    /// Checks run in a fixed order and return at the first failure, so only one message is shown.
    /// The method returns true only when every check passes.
    /// </summary>
    bool CheckMandatoryFields()
    {
        bool status = true;
		gradeField = gradeFieldText.text.ToLower();
        if (firstNameFieldText.text == string.Empty|| lastNameFieldText.text == string.Empty || ageFieldText.text == string.Empty ||
            genderFieldText.text == string.Empty || gradeFieldText.text == string.Empty ||
            cityFieldText.text == string.Empty || schoolFieldText.text == string.Empty)
        {
            status = false;
            CustomizeExperienceForParent.instance.SetValueForMessageBox("All Fields Are Mandatory");
            return status;

        }

       // The comparison ignores case, so "MALE" passes. Surrounding spaces are not trimmed, so
       // "male " fails.
       if(genderFieldText.text.ToLower().Equals("male") || genderFieldText.text.ToLower().Equals("female"))
        {
            status = true;
        }
        else
        {
            CustomizeExperienceForParent.instance.SetValueForMessageBox("Gender is not valid, Please enter Male or Female");
            status = false;
            return status;
        }
		// For example, "5" parses and goes on to the range check. "UKG" does not parse, and its
		// lowercase form "ukg" is not in the word list, so it is rejected.
		bool isGradeNumber = Int32.TryParse(gradeFieldText.text,out grade);
		if(!isGradeNumber){
			if(gradeField.Equals("l.k.g") || gradeField.Equals("lowerkindergarden") || gradeField.Equals("u.k.g") || gradeField.Equals("upperkindergarden") || gradeField.Equals("nursery")){
				status = true;
			}else{
				CustomizeExperienceForParent.instance.SetValueForMessageBox("Grade hints:nursery ,l.k.g to 12");
				status = false;
				return status;
			}
		}else{
			// Numeric grades must be from 1 to 12. For example, "0" and "13" both show the grade
			// hint.
			if (Int32.Parse (gradeFieldText.text) < 1 || Int32.Parse (gradeFieldText.text) > 12) {
				CustomizeExperienceForParent.instance.SetValueForMessageBox ("Grade hints:nursery ,l.k.g to 12");
				status = false;
				return status;
			}
		}
       
        int age;
        // A non-numeric age fails before the range test. For example, "2" is rejected and "18" is
        // accepted.
        if (!Int32.TryParse(ageFieldText.text, out age) || age < 3 || age > 18)
        {
            CustomizeExperienceForParent.instance.SetValueForMessageBox("Age Must be between 3 to 18");
            status = false;
            return status;
        }

        return status;
    }
    public void PressSkip()
    {
        ClearAllField();
        // Scene build index 1 hides all screens, while any other scene continues into the parent
        // flow.
        if (Application.loadedLevel == 1)
        {

             ShowAllScreens.instance.DeactivateAllScreen();
            
          
        }
        else
        {
            ShowAllScreens.instance.PressContinueAsParent();
        }
        SoundHandler.soundHandler.ButtonClickSound(0, 1);
    }
    public void ClearAllField()
    {
            // The chained assignment empties all seven fields in one statement.
            firstNameFieldText.text = lastNameFieldText.text = ageFieldText.text = genderFieldText.text = gradeFieldText.text = cityFieldText.text = schoolFieldText.text = string.Empty;
    }
}

/*
 * Turns the account screens' button presses into POST requests to the server and routes each reply
 * back to the screens. Each public action builds a WWWForm with Form and starts the Send
 * coroutine. Send shows the loading object, waits for the reply and parses it into an Answer. It
 * then calls the action's own callback, or shows a message on a failed request or an "error"
 * status. Callbacks such as LoggedIn, KeepParent, KeepChild and ChildSaved write the shared
 * statics (currentUserId, childID, parentData, childData), and later requests read them back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The account screens' link to the game's server (constants.Url_Server): sign up, log in, verify,
/// forgot and reset password, profiles, children and serial keys. Answers are kept on the device
/// with EncodeData and PlayerPrefs.
/// </summary>
public class EmailLogin : MonoBehaviour {

	public static EmailLogin emailLogin;
	/// <summary>
	/// Holds "0" until a sign-up, login or verify answer replaces it. Every request except signup,
	/// login, forgot and reset sends this value as userId.
	/// </summary>
	public static string currentUserId = "0";
	/// <summary>
	/// Set only by KeepChild from an answer's childId. EditChildProfile sends it, and ChildSaved
	/// writes it to PlayerPrefs.
	/// </summary>
	public static string childID = string.Empty;
	/// <summary>
	/// Set to "email" by LoggedIn and passed along with each box list to checkWhichLockToOpen.
	/// </summary>
	public static string loginType;
	public static OfflineDataManager.ChildData childData;
	/// <summary>
	/// KeepParent never leaves this null: an answer without a parent gives an empty ParentData.
	/// </summary>
	public static OfflineDataManager.ParentData parentData;
	public static int IndexOfScanScene;
	public static bool isScanSceneloaded;
	public static string questionsCategory;

	/// <summary>
	/// Private but filled in the inspector. SignUp, LogIn, ForgotPassword and ResetPassword read
	/// these fields' text when they build their forms.
	/// </summary>
	[SerializeField]
	private InputField signUpEmail, signUpPassword, logInEmail, logInPassword, forgotEmail, resetCode, resetPassword;
	/// <summary>
	/// Send switches this on for the whole request and off once the answer has been handled.
	/// </summary>
	public GameObject loading;
	/// <summary>
	/// Holds the child buttons built by LoggedIn; its old children are destroyed before new ones
	/// are added.
	/// </summary>
	public GameObject parentPanel;
	public SerialKeyMatching serialKeyMatching;
	/// <summary>
	/// Kept by ForgotPassword so that ResetPassword sends the same address the code was requested
	/// for.
	/// </summary>
	string resetEmail;

	/// <summary>
	/// One child in a login answer's children array: id becomes the button's name and fName its
	/// label.
	/// </summary>
	[Serializable]
	public class ChildEntry
	{
		public string id;
		public string fName;
	}

	/// <summary>
	/// Every endpoint's reply, parsed by JsonUtility. Each request reads only the fields it needs.
	/// Send treats status "error" as a failure, and LoggedIn treats "unverified" as a stop before
	/// the game.
	/// </summary>
	[Serializable]
	public class Answer
	{
		public string status;
		public string message;
		public string userId;
		public string childId;
		public List<string> boxes;
		public List<string> maps;
		public ChildEntry[] children;
		public OfflineDataManager.ParentData parent;
		public OfflineDataManager.ChildData child;
	}

	void Awake()
	{
		emailLogin = this;
	}

	#region ACCOUNT
	/// <summary>
	/// The empty-field check happens here, before any request is sent; only the sign-up fields are
	/// checked.
	/// </summary>
	public void SignUp()
	{
		if (signUpEmail.text == string.Empty || signUpPassword.text == string.Empty) {
			Message("All Field Are mandatory");
			return;
		}
		WWWForm form = Form("email", signUpEmail.text, "password", signUpPassword.text);
		// The new id is kept only in memory here; UserId reaches PlayerPrefs only through
		// LoggedIn.
		StartCoroutine(Send("signup", form, answer => {
			currentUserId = answer.userId;
			ShowAllScreens.instance.DoneWithSignUpbyParent();
		}));
	}

	public void LogIn()
	{
		StartCoroutine(Send("login", Form("email", logInEmail.text, "password", logInPassword.text), LoggedIn));
	}

	/// <summary>
	/// Shared by login and verify. An unverified account keeps its id, so that
	/// CheckVerificationCode and ResendVerificationCode can send it, and goes to the verification
	/// screen with nothing saved.
	/// </summary>
	void LoggedIn(Answer answer)
	{
		currentUserId = answer.userId;
		if (answer.status == "unverified") {
			ShowAllScreens.instance.ShowVerificationScreen();
			return;
		}
		// Only a verified answer gets this far, so UserId and loginType are stored only for such
		// accounts.
		loginType = "email";
		PlayerPrefs.SetString("UserId", currentUserId);
		PlayerPrefs.SetString("loginType", loginType);
		KeepParent(answer);
		ShowAllScreens.instance.checkWhichLockToOpen(answer.boxes, loginType);
		ShowAllScreens.instance.checkWhichMapIsCompleted(answer.maps);
		// With isloginbychild set and at least one child, the login stops at the child chooser.
		// Otherwise, including with an empty children array, the email-login success screen
		// follows.
		if (ShowAllScreens.isloginbychild && answer.children.Length > 0) {
			// One button a child, named by the child's id, for SelectChildInformation.
			parentPanel.SetActive(true);
			foreach (Transform old in parentPanel.transform)
				Destroy(old.gameObject);
			foreach (ChildEntry child in answer.children) {
				GameObject button = Instantiate(Resources.Load("Extra/ChildButton")) as GameObject;
				// Passing false keeps the button's own local layout instead of its world position,
				// as UI parenting needs.
				button.transform.SetParent(parentPanel.transform, false);
				button.name = child.id;
				button.GetComponentInChildren<Text>().text = child.fName;
			}
		} else {
			ShowAllScreens.instance.LogInWithEmailSuccessfull();
		}
	}

	public void CheckVerificationCode(string code)
	{
		// A correct code comes back like a login answer, so it passes through LoggedIn to the same
		// screens.
		StartCoroutine(Send("verify", Form("userId", currentUserId, "code", code), LoggedIn));
	}

	public void ResendVerificationCode()
	{
		// Success does nothing; an error still shows its message through Send.
		StartCoroutine(Send("resend", Form("userId", currentUserId), answer => { }));
	}

	public void ForgotPassword()
	{
		resetEmail = forgotEmail.text;
		StartCoroutine(Send("forgot", Form("email", resetEmail), answer => ShowAllScreens.instance.ShowResetpasswordScreen()));
	}

	public void ResetPassword()
	{
		// resetEmail is unset unless ForgotPassword ran earlier in this session.
		WWWForm form = Form("email", resetEmail, "code", resetCode.text, "password", resetPassword.text);
		// Only the server's message is shown, on success and on failure alike.
		StartCoroutine(Send("reset", form, answer => Message(answer.message)));
	}
	#endregion

	#region PROFILES
	/// <summary>
	/// callInitiateBy picks the next screen: "AddChild" leads to adding a child, and any other
	/// value to the main screen.
	/// </summary>
	public void CustomizeExperienceforparent(string fName, string lName, string gender, string callInitiateBy)
	{
		StartCoroutine(Send("parent", Form("userId", currentUserId, "fName", fName, "lName", lName, "gender", gender), answer => {
			KeepParent(answer);
			if (callInitiateBy == "AddChild")
				ShowAllScreens.instance.AddChildByParent();
			else
				ShowAllScreens.instance.MainScreenAfterPressingContinue();
		}));
	}

	public void GetParentProfile()
	{
		StartCoroutine(Send("parentprofile", Form("userId", currentUserId), KeepParent));
	}

	/// <summary>
	/// Writes under ParentProfile through EncodeData even for an empty answer, so an empty profile
	/// replaces an older one on the device.
	/// </summary>
	void KeepParent(Answer answer)
	{
		parentData = answer.parent ?? new OfflineDataManager.ParentData();
		EncodeData.Instance.Encode(parentData, "ParentProfile");
	}

	/// <summary>
	/// Sends the same addchild request as CustomizeExperienceForChildInfo but does not keep the
	/// answer's child. "AddAnother" clears the form so a further child can be entered.
	/// </summary>
	public void AddChildInfo(string fName, string lName, string gender, string age, string grade, string city, string school, string callInitiateBy)
	{
		StartCoroutine(Send("addchild", ChildForm(fName, lName, gender, age, grade, city, school), answer => {
			if (callInitiateBy == "AddAnother") {
				AddChildInformation.allChildInfo.ClearAllField();
				ShowAllScreens.instance.AddAnotherChild();
			} else {
				ShowAllScreens.instance.PressContinueAsParent();
			}
		}));
	}

	public void CustomizeExperienceForChildInfo(string fName, string lName, string age, string grade, string city, string school, string gender, string callInitiator)
	{
		// callInitiator is not sent; the answer goes through ChildSaved, which keeps and stores
		// the child.
		StartCoroutine(Send("addchild", ChildForm(fName, lName, gender, age, grade, city, school), ChildSaved));
	}

	public void EditChildProfile(string fName, string lName, string age, string grade, string city, string school, string gender, string callInitiator)
	{
		// The childID from the last KeepChild names the child to change.
		WWWForm form = ChildForm(fName, lName, gender, age, grade, city, school);
		form.AddField("childId", childID);
		StartCoroutine(Send("editchild", form, ChildSaved));
	}

	void ChildSaved(Answer answer)
	{
		KeepChild(answer);
		// This runs after KeepChild, so the id stored is the one this answer just gave.
		PlayerPrefs.SetString("isAapQuitAsChild", childID);
		ShowAllScreens.instance.PressSkipAsChild();
	}

	public void GetChildProfile(string childId)
	{
		StartCoroutine(Send("child", Form("userId", currentUserId, "childId", childId), KeepChild));
	}

	void KeepChild(Answer answer)
	{
		childID = answer.childId;
		childData = answer.child;
		EncodeData.Instance.Encode(childData, "ChildProfile");
	}

	/// <summary>
	/// Takes gender third, unlike the public callers, which reorder their arguments when they call
	/// it.
	/// </summary>
	WWWForm ChildForm(string fName, string lName, string gender, string age, string grade, string city, string school)
	{
		return Form("userId", currentUserId, "fName", fName, "lName", lName, "gender", gender, "age", age, "grade", grade, "city", city, "school", school);
	}
	#endregion

	public void CheckActivationKey(int indexOfScanScene, string key)
	{
		WWWForm form = Form("userId", currentUserId, "box", indexOfScanScene.ToString(), "key", key);
		// Success refreshes the locks from the answer's boxes. Both success and failure clear the
		// key field, the second through Send's onError.
		StartCoroutine(Send("activate", form, answer => {
			ShowAllScreens.instance.checkWhichLockToOpen(answer.boxes, loginType);
			serialKeyMatching.ClearField();
		}, serialKeyMatching.ClearField));
	}

	/// <summary>
	/// Reads its arguments as name and value pairs: ("email", "a", "password", "b") adds two
	/// fields. An odd trailing name is dropped, because the loop needs i + 1 in range.
	/// </summary>
	static WWWForm Form(params string[] fields)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i + 1 < fields.Length; i += 2)
			form.AddField(fields[i], fields[i + 1]);
		return form;
	}

	void Message(string text)
	{
		CustomizeExperienceForParent.instance.SetValueForMessageBox(text);
	}

	/// <summary>
	/// Posts the form and hands the answer on; an error answer or no answer shows its message, then
	/// onError runs.
	/// </summary>
	IEnumerator Send(string request, WWWForm form, Action<Answer> onAnswer, Action onError = null)
	{
		loading.SetActive(true);
		WWW www = new WWW(constants.Url_Server + request, form);
		yield return www;
		// A transport error gives no answer, so the connection message is shown. A reply whose
		// status is "error" shows the server's own message instead.
		Answer answer = www.error == null ? JsonUtility.FromJson<Answer>(www.text) : null;
		if (answer != null && answer.status != "error") {
			onAnswer(answer);
		} else {
			Message(answer != null ? answer.message : "Please check your internet connection");
			if (onError != null)
				onError();
		}
		// Reached after either path, so the loading object goes off once the callback or message
		// has run.
		loading.SetActive(false);
	}
}

/*
 * Drives a menu UI that keeps exactly one panel of allScreens active, chosen by a ScreenName value
 * used as an array index. Each navigation method sets currentindex to the screen being left and
 * screenIndex to the target, then calls SaveIndex, which pushes the first onto a stack and shows
 * the second; PressbackButton pops that stack. Login and try-us-out state is kept in static flags
 * and mirrored to PlayerPrefs so the next scene load can restore it. The Kube region checks
 * per-user unlock and completion markers stored in PlayerPrefs as the user id plus a fixed offset,
 * then loads a scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Parse;

public class ShowAllScreens : MonoBehaviour {

	/// <summary>
	/// Order must follow the ScreenName declaration order, since ShowScreen indexes this array with
	/// the enum's integer value.
	/// </summary>
	[SerializeField]
	private GameObject[] allScreens;

	public GameObject Profile;

	public GameObject loadingText;

	public GameObject ListOfAvailableModelsPanel;

	/// <summary>
	/// Back-navigation history: each SaveIndex pushes the screen being left, and PressbackButton
	/// pops it; the stack has no size limit.
	/// </summary>
	private Stack<ScreenName> RecordOfAllIndexes = new Stack<ScreenName>();

	/// <summary>
	/// Static, so the parent-or-child choice outlives this object and is read by the later "not
	/// member" and box-screen handlers.
	/// </summary>
	public static bool isLoginByparent;
	public static bool isloginbychild;

	public GameObject LoginWithFbButton;
	public GameObject LoginWithGoogleButton;

	public ScanSceneSaveSelection scanSceneSaveSelection;
	public GameSelection gameSelection;


	public UnityEngine.UI.Button[] listKubeBoxButtons;
	/// <summary>
	/// Only the first four are toggled by LockImagesStatus; lockImage5 is not referenced anywhere
	/// in this class.
	/// </summary>
	public GameObject lockImage1;
	public GameObject lockImage2;
	public GameObject lockImage3;
	public GameObject lockImage4;
	public GameObject lockImage5;

	/// <summary>
	/// Set by checkWhichLockToOpen from the opened-box codes; in this class they are otherwise only
	/// read for logging.
	/// </summary>
	public bool isSceneA = false;
	public bool isSceneB = false;
	public bool isSceneC = false;
	public bool isSceneD = false;
	public bool isSceneE = false;


	/// <summary>
	/// Mirrored to the "isPressedTryUsOut" PlayerPrefs key by TryUsOutCheck and read back in Start.
	/// </summary>
	public static bool isPressedTryUsOut = false;

	private string ClickedBY;

	public static string clickedSceneName;

	public GameObject homeButton;

	public GameObject logoutScanGameMainScreen;

	enum MainLandingScreen
	{
		Scan,
		Kube,
		BrainGym,
		Profile,
		InAapPurchase,
		logout,
	}

	enum ScreenName
	{
		ChooseParentOrChildScreen,
		ChooseSignupForParent,
		ChooseLoginScreenOption,
		LogInWithEmailScreen,
		CustomizeExperienceForParent,
		AddChildInfoScreen,
		CustomizeExperienceforChild,
		SignUpForParent,
		MainScreen,
		BoxScreenScan,
		SerialKeyScreen,
		ForgotPasswordScreen,
		ResetPasswordScreen,
		VerificationScreen,
		BoxScreenKube,

	}

	ScreenName screenIndex;
	ScreenName currentindex;
	int index;

	int []storeallindex; 
	static int count;
	public static ShowAllScreens instance;

	// Use this for initialization
	void Start () {


		// Restores try-us-out from PlayerPrefs first, then handles arrival from the scan menu or
		// the Kube home button, and finally, in the login scene, runs the parent path, which can
		// replace the screen chosen earlier.
		print ("preference  Start" + PlayerPrefs.GetInt ("isPressedTryUsOut"));

		if (PlayerPrefs.GetInt ("isPressedTryUsOut") == 1) {

			isPressedTryUsOut=true;		
			}
		else
			isPressedTryUsOut = false;

		TryUsOutCheck(isPressedTryUsOut);
		
		Debug.LogError (PlayerPrefs.GetInt ("Temp"));
		print ("fromMenuButton" + ScanUiManager.fromMenuButton);
		if (ScanUiManager.fromMenuButton) {
			
			Debug.Log ("ISPressedScanMEnu");
			
			// Shown directly without pushing history, so Back from here does nothing on a fresh
			// stack.
			screenIndex = ScreenName.MainScreen;
			ShowScreen (screenIndex);
			EmailLogin.isScanSceneloaded = true;
			
			ScanUiManager.fromMenuButton = false;
			
			
		}

		instance = this;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if (KubeGameManager.isPressedHomeInkube) {
			Debug.LogError ("isPressedHomeInkube");
			screenIndex = ScreenName.MainScreen;
			currentindex = ScreenName.MainScreen;
			// Pushes MainScreen and shows MainScreen, so one Back press keeps the same screen.
			SaveIndex (screenIndex, currentindex);
			KubeGameManager.isPressedHomeInkube = false;
			
		}
		
		// Resets both fields after the branches above; the screen already shown is not changed by
		// this.
		screenIndex = ScreenName.ChooseParentOrChildScreen;
		currentindex = ScreenName.ChooseParentOrChildScreen;
		
		gameSelection = this.gameObject.GetComponent<GameSelection> ();
		
		
		if (Application.loadedLevelName == "LoginScene") {
			
			ChooseParentAsMember ();
		}

	}

	/// <summary>
	/// Deactivates all screen.
	/// </summary>
	public void DeactivateAllScreen() {

		// Hides every panel without showing another.
		for (int i = 0; i < allScreens.Length; i++)
		{
			allScreens[i].SetActive(false);
		}
	}

	/// <summary>
	/// Enables only the panel at the enum's integer value, e.g. MainScreen is 8, so allScreens[8]
	/// is shown; the array needs at least as many entries as the largest value used.
	/// </summary>
	void ShowScreen(ScreenName index)
	{
		for (int i = 0; i < allScreens.Length; i++)
		{
			allScreens[i].SetActive(false);


		}
		allScreens[((int)index)].SetActive(true);



		Debug.LogError (((int)index) + string.Empty);


	}
		
		/// <summary>
		/// Shows the screenIndex field, not its first parameter; every caller here assigns that
		/// field just before calling, so the two match. The second parameter shadows the field of
		/// the same name.
		/// </summary>
		void SaveIndex(ScreenName Screenindex,ScreenName currentindex)
		{

		RecordOfAllIndexes.Push (currentindex); 
		ShowScreen(screenIndex);

		}


		public void PressNotMemberFromChooseLoginOption() {
		
		SoundHandler.soundHandler.ButtonClickSound (0, 1f);
		// If neither flag is set, both fields keep their previous values and SaveIndex repeats the
		// last transition.
		if (isLoginByparent) {
				currentindex = ScreenName.ChooseLoginScreenOption;
				screenIndex = ScreenName.ChooseSignupForParent;	
			}

			// A child is sent back to the same login-option screen, so it is shown and also pushed
			// onto the history.
			if (isloginbychild) {
				currentindex = ScreenName.ChooseLoginScreenOption;
				screenIndex =ScreenName.ChooseLoginScreenOption;
			}

			
			
			SaveIndex(screenIndex,currentindex);
		}

		public void PressNotMemberFromLoginWithEmail() {

		if (isLoginByparent) {
			currentindex = ScreenName.LogInWithEmailScreen;
			screenIndex =ScreenName.ChooseSignupForParent;
			
		}

		if (isloginbychild) {
				currentindex = ScreenName.LogInWithEmailScreen;
				screenIndex = ScreenName.ChooseLoginScreenOption;
			}
		
			SoundHandler.soundHandler.ButtonClickSound (0, 1f);
		SaveIndex (screenIndex, currentindex);
		}

		public void ChooseParentAsMember() {

		

		// Fixes the role before reading storage, so later "not member" presses take the parent
		// branch.
		isLoginByparent = true;
		isloginbychild = false;



		KubeGameManager.isPressedHomeInkube = false;
		
		Debug.Log ("prf" + PlayerPrefs.GetInt ("isAppQuit") + "jp" + PlayerPrefs.GetString ("UserId"));
			
		// "0" is the fallback when no UserId is stored; a stored id skips sign-up and restores the
		// id and login type straight into the main screen.
		if (PlayerPrefs.GetString ("UserId", "0") != "0") {
			
			Debug.Log ("jp" + PlayerPrefs.GetString ("UserId"));
			EmailLogin.currentUserId = PlayerPrefs.GetString ("UserId");
			EmailLogin.loginType = PlayerPrefs.GetString ("loginType");
			
			currentindex = ScreenName.ChooseParentOrChildScreen;
			screenIndex = ScreenName.MainScreen;
			SaveIndex (screenIndex, currentindex);
		} else {
			
			// Social sign-in is re-enabled here because ChooseChildAsMember disables it.
			LoginWithFbButton.GetComponent<Button>().interactable = true;
			LoginWithGoogleButton.GetComponent<Button>().interactable = true;
			currentindex = ScreenName.ChooseParentOrChildScreen;
			screenIndex = ScreenName.ChooseSignupForParent;
			SaveIndex (screenIndex, currentindex);
		}
		
		}

		public void PressSignUpWithEmailbyParent() {
			
			SoundHandler.soundHandler.ButtonClickSound (0, 1f);
			currentindex = ScreenName.ChooseSignupForParent;
			screenIndex = ScreenName.SignUpForParent;
			SaveIndex(screenIndex,currentindex);
		}

		public void DoneWithSignUpbyParent() {
			
			currentindex = ScreenName.SignUpForParent;
			screenIndex =ScreenName.CustomizeExperienceForParent;

		Debug.Log ("179999999999999999999999999999999");
			// A completed sign-up leaves try-us-out mode and locks every box until
			// checkWhichLockToOpen and LoadQuestionsSet clear them.
			TryUsOutCheck (false);
		LockImagesStatus (true);


			SaveIndex(screenIndex,currentindex);
		}

		public void DoneWithSignUpByGoogleOrFb() {

			currentindex = ScreenName.ChooseSignupForParent;
			screenIndex =ScreenName.CustomizeExperienceForParent;
		Debug.Log ("190");
			TryUsOutCheck (false);
		LockImagesStatus (true);
			SaveIndex(screenIndex,currentindex);
		}

		public void AddChildByParent() {


			currentindex = ScreenName.CustomizeExperienceForParent;
			screenIndex = ScreenName.AddChildInfoScreen;
			SaveIndex(screenIndex,currentindex);
		}

		/// <summary>
		/// Pushes the same screen it shows, so Back stays on the child form once per added child.
		/// </summary>
		public void AddAnotherChild() {

			currentindex = ScreenName.AddChildInfoScreen;
			screenIndex= ScreenName.AddChildInfoScreen;
			SaveIndex (screenIndex, currentindex);
		}

		public void PressLogInByParentOnSignWithEmailScreen() {
			
			SoundHandler.soundHandler.ButtonClickSound (0, 1f);
			currentindex = ScreenName.ChooseSignupForParent;
			screenIndex = ScreenName.ChooseLoginScreenOption;
			SaveIndex(screenIndex,currentindex);
		}

		public void PressLogInWithEmail() {
			
			screenIndex = ScreenName.LogInWithEmailScreen;
			currentindex = ScreenName.ChooseLoginScreenOption;
			SaveIndex (screenIndex, currentindex);
			SoundHandler.soundHandler.ButtonClickSound (0, 1f);
		}

		public void LogInWithEmailSuccessfull() {
			
			currentindex = ScreenName.LogInWithEmailScreen;
			screenIndex = ScreenName.MainScreen;
		Debug.Log ("235");
			// Same exit from try-us-out as sign-up: persisted flag cleared and locks shown.
			TryUsOutCheck (false);
		LockImagesStatus (true);

			SaveIndex(screenIndex,currentindex);
		}

		public void LogInWithGoogleSuccesfull() {

			currentindex = ScreenName.ChooseLoginScreenOption;
			screenIndex = ScreenName.MainScreen;
		Debug.Log ("24666666666666666666666666666666666666666666");
			TryUsOutCheck (false);
		LockImagesStatus (true);
			SaveIndex(screenIndex,currentindex);
		}

		public void MainScreenAfterPressingContinue() {

			currentindex = ScreenName.CustomizeExperienceForParent;
			screenIndex = ScreenName.MainScreen;
			SaveIndex(screenIndex,currentindex);
		}

		public void PressForgotPassword() {

			currentindex = ScreenName.LogInWithEmailScreen;
			screenIndex = ScreenName.ForgotPasswordScreen;
			SaveIndex(screenIndex,currentindex);
		}

		public void ShowResetpasswordScreen() {
			
			currentindex = ScreenName.ForgotPasswordScreen;
			screenIndex= ScreenName.ResetPasswordScreen;
			SaveIndex(screenIndex,currentindex);
		}

		public void ShowVerificationScreen() {
			
			currentindex = ScreenName.LogInWithEmailScreen;
			screenIndex = ScreenName.VerificationScreen;
			SaveIndex(screenIndex,currentindex);
		}
		
		/// <summary>
		/// Pressing Try Us Out will lead directly to the Main Screen 
		/// </summary>
		public void PressTryUsOutbySignUp() {

		// Message text is set ahead of time; GoToBoxScreen shows the same text when a child has no
		// child id.
		CustomizeExperienceForParent.instance.SetValueForMessageBox ("Add Atleast One Child Or login As Parent");
		SoundHandler.soundHandler.ButtonClickSound (0, 1f);
		// Hides the profile panel while in try-us-out.
		Profile.SetActive (false);

			currentindex = ScreenName.ChooseSignupForParent;
			screenIndex= ScreenName.MainScreen;
		isPressedTryUsOut = true;
		// Persists the flag and swaps the logout and home buttons before the main screen appears.
		TryUsOutCheck (true);

			SaveIndex(screenIndex,currentindex);
		}

		public void PressTryUsOutOnCustomYourExperienceForParent() {

		Profile.SetActive (false);

			currentindex = ScreenName.CustomizeExperienceForParent;
			screenIndex= ScreenName.MainScreen;
		TryUsOutCheck (true);
			SaveIndex(screenIndex,currentindex);
		}

		public void PressTryUsOutOnCustomYourExperienceForChild() {

		Profile.SetActive (false);


			currentindex = ScreenName.CustomizeExperienceforChild;
			screenIndex= ScreenName.MainScreen;
		TryUsOutCheck (true);
			SaveIndex(screenIndex,currentindex);
		}

		public void PressTryUsOutbyLoginUp() {

		SoundHandler.soundHandler.ButtonClickSound (0, 1f);
			currentindex = ScreenName.ChooseLoginScreenOption;
			screenIndex= ScreenName.MainScreen;
		isPressedTryUsOut = true;
		TryUsOutCheck (true);
			SaveIndex(screenIndex,currentindex);
		}
		
		public void ChooseChildAsMember() {
			
		KubeGameManager.isPressedHomeInkube = false;
		
		// Restores stored ids into EmailLogin before choosing the route; "0" marks a missing user.
		EmailLogin.currentUserId = PlayerPrefs.GetString ("UserId", "0");
		EmailLogin.childID = PlayerPrefs.GetString ("isAapQuitAsChild");
		EmailLogin.loginType = PlayerPrefs.GetString ("loginType");
		
		
		Debug.Log ("jpchild"+EmailLogin.childID+ "jp"+PlayerPrefs.GetString ("UserId"));
			
			isLoginByparent = false;
			isloginbychild = true;

			// Children can sign in only through the email path.
			LoginWithFbButton.GetComponent<Button>().interactable = false;
			LoginWithGoogleButton.GetComponent<Button>().interactable = false;

			Debug.Log ("jp" + PlayerPrefs.GetString ("isAapQuitAsChild"));
			// Without a stored user the child goes to login options; otherwise straight to the
			// main screen.
			if (PlayerPrefs.GetString ("UserId", "0") == "0") {
				if (PlayerPrefs.GetString ("isAapQuitAsChild") == " " || PlayerPrefs.GetString ("isAapQuitAsChild") == null) {

					Debug.Log ("set");	
					EmailLogin.childID="0";
				}
				
				currentindex = ScreenName.ChooseParentOrChildScreen;
				screenIndex =ScreenName.ChooseLoginScreenOption;
			}else{
				
				currentindex = ScreenName.ChooseParentOrChildScreen;
				screenIndex = ScreenName.MainScreen;
			}
			
			SaveIndex(screenIndex,currentindex);

		
		}

		public void LogInForChild() {
			
			currentindex = ScreenName.LogInWithEmailScreen;
			screenIndex =ScreenName.CustomizeExperienceforChild;

			SaveIndex(screenIndex,currentindex);
		}

		public void PressContinueAsParent() {
			
			currentindex = ScreenName.AddChildInfoScreen;
			screenIndex= ScreenName.MainScreen;
			
			SaveIndex(screenIndex,currentindex);
		}

		public void LogOut() {

			currentindex = ScreenName.MainScreen;
			screenIndex = ScreenName.ChooseSignupForParent;	
			SaveIndex(screenIndex,currentindex);
		}

		public void ShowProfile() {
			
			screenIndex = ScreenName.CustomizeExperienceForParent;
			currentindex = ScreenName.MainScreen;
			
			SaveIndex(screenIndex,currentindex);
		}



        public void PressSkipAsChild() {

            currentindex = ScreenName.CustomizeExperienceforChild;
            screenIndex = ScreenName.MainScreen;

            SaveIndex(screenIndex, currentindex);
        }
/// <summary>
/// Presses the menu on scan game.
/// </summary>
public void PressMenuOnScanGame()
{
    Debug.Log("click");
    // Shows the main screen without pushing history or changing currentindex.
    screenIndex = ScreenName.MainScreen;
    ShowScreen(screenIndex);

}
        public void ScanSceneOpen()
        {
            Application.LoadLevel("ScanGame");
            loadingText.SetActive(true);
        }

		
		/// <summary>
		/// True shows and false hides the first four lock overlays.
		/// </summary>
		void LockImagesStatus(bool Status)
		{
		lockImage1.SetActive (Status);
		lockImage2.SetActive (Status);
		lockImage3.SetActive (Status);
		lockImage4.SetActive (Status);
		}

		public void ScanGame() {


		// Leaving the main screen for the scan box screen also hides the locks there before the
		// game selection is recorded.
		currentindex = ScreenName.MainScreen;
		screenIndex= ScreenName.BoxScreenScan;

		SaveIndex(screenIndex,currentindex);

		LockImagesStatus (false);

			gameSelection.ScanGameSelected ();
			
		}

		public void KubeGame() {
			
			currentindex = ScreenName.MainScreen;
			screenIndex= ScreenName.BoxScreenKube;
			
			SaveIndex(screenIndex,currentindex);
			
			gameSelection.KubeGameSelected();
		}




        // Ui Part

		List<string> namesOfMOI = new List<string>() { 
			"Victoria Memorial",
			"Victoria Terminus",
			"Taj Mahal",			
			"Sanchi Stupa",
			"Mysore Palace",
			"India Gate",
			"Hawa Mahal",
			"Basillica of Bom",
			"Bandra Worli" ,
			"Char Minar"

		};
		
		List<string> namesWOW =new List<string>(){

			"The Coliseum",
			"Great Wall Of China",
			"Taj Mahal",
			"Christ The Redeemer",
			"Petra",
			"Machu Picchu",
			"Great Pyramids Of Giza" ,
			"Chichen Itza"
		};


		List<string> namesOfAnimal=new List<string>(){
			"Rhino",
			"Panda",
			"Lion",
			"Horse",
			"Elephant",
			"Dog",
			"Dinosaur",
			"Chameleon",
			"Camel" ,
			"Bear",
			"Rabbit"
		};

		
		
		List<string> namesOfShapes=new List<string>(){
			"Sphere",
			"Pyramid",
			"Pentagon",
			"Octagon",
			"Hexagon",
			"Frustum",
			"Dodecahedron",
			"Cylinder",
			"Cubiod" ,
			"Cube",
			"Prism"
		};


		/// <summary>
		/// Rebuilt by ScreenListOfAvailableModels in the same order as boxNames, so a box name's
		/// index selects its name list.
		/// </summary>
		List<List<string>> selectedList=new List<List<string>>();
		
		/// <summary>
		/// Index order must match selectedList: "MOI" 0, "WOW" 1, "Animal" 2, "Shapes" 3.
		/// </summary>
		List<string> boxNames= new List<string>(){
			"MOI",
			"WOW",
			"Animal",
			"Shapes",
		};

		/// <summary>
		/// Box name last passed to ScreenListOfAvailableModels; later used to find the name list
		/// and the prefab folder.
		/// </summary>
		string scanEachSingleTracker=string.Empty;
		
		Transform[] trackers;
		public string objectToBeInstantiate=string.Empty;

		/// <summary>
		/// Object spawned by InstantiateObject, destroyed on the next call so at most one is alive.
		/// </summary>
		GameObject previousObj1=null;
		public string objectToTrack = string.Empty;
		
		/// <summary>
		/// boxSelected must be one of boxNames. The button count is the number of assets under
		/// Resources "KubeGame/&lt;box&gt;/", and each count position i labels a button with entry
		/// i of that box's name list; e.g. "WOW" gives index 1, namesWOW, and buttons named "The
		/// Coliseum", "Great Wall Of China", and so on.
		/// </summary>
		public void ScreenListOfAvailableModels(string boxSelected){
			selectedList.Clear ();
			selectedList.Add (namesOfMOI);
			selectedList.Add (namesWOW);
			selectedList.Add (namesOfAnimal);
			selectedList.Add (namesOfShapes);
			scanEachSingleTracker = boxSelected;
			
			int objectsInBoxes =Resources.LoadAll ("KubeGame/" + boxSelected + "/").Length;
			
			int boxIndex = boxNames.IndexOf (boxSelected);
			// GetComponentsInChildren includes the tagged parent's own Transform at index 0,
			// followed by its descendants.
			trackers = GameObject.FindGameObjectWithTag ("Trackers").GetComponentsInChildren<Transform> ();
			for (int i = 0; i < objectsInBoxes; i++) {
				// Reads namesOfShapes at i whatever box was chosen, so the shapes list must be at
				// least as long as the asset count.
				Debug.Log (namesOfShapes[i]);
				
				
				GameObject buttonObject = Instantiate (Resources.Load ("Extra/ButtonModelToBeScan")) as GameObject;
				
				
				buttonObject.transform.parent=ListOfAvailableModelsPanel.transform;
				buttonObject.transform.localScale=Vector3.one;
				buttonObject.transform.name=selectedList[boxIndex][i];
				
				buttonObject.GetComponentInChildren<Text>().text=selectedList[boxIndex][i];
				// After the loop this holds the last name in the list.
				objectToBeInstantiate = selectedList[boxIndex][i];
			}

		}
		/// <summary>
		/// trackers is assigned by ScreenListOfAvailableModels: the targets' parent, then its targets.
		/// </summary>
		public void InstiatePerTracker(string trackerName){


		objectToTrack = string.Empty;
			print(trackers);
			
			for (int each = 0; each < trackers.Length; each++) {
				Debug.LogError (trackers[each].name);
				
				
			} 
			
			
			// Depends on ScreenListOfAvailableModels having run, for both the box name and the
			// trackers array.
			int boxIndex = boxNames.IndexOf (scanEachSingleTracker);
			
			// Position of the name in its box list; trackers are offset by one because index 0 is
			// the parent.
			int gameObjectIndex = selectedList [boxIndex].IndexOf (trackerName);
			
			
			Debug.Log (gameObjectIndex+"\t"+trackers.Length);
			
			// Activates only trackers[gameObjectIndex + 1] and disables the rest; e.g. "Panda" in
			// the Animal list is index 1, so only trackers[2] stays on. A name not in the list
			// gives -1, and since k starts at 1 every tracker is disabled and objectToTrack stays
			// empty.
			for (int k=1; k< trackers.Length; k++) {
				if((k != (gameObjectIndex+1))){
					Debug.Log ("If" + k + trackers [k].gameObject.name );
					trackers [k].gameObject.SetActive (false);
				}
				else{
					Debug.Log ("else " +k + trackers [k].gameObject.name);
					trackers [k].gameObject.SetActive (true);
					Debug.Log (objectToTrack);
					objectToTrack = trackers [k].gameObject.name;
				}
			}
		
		}
		
		/// <summary>
		/// Loads the prefab at "AR Targets/&lt;box&gt;/&lt;trackerName&gt;" and parents it under
		/// the scene object with the same name, which must exist.
		/// </summary>
		public void InstantiateObject(string trackerName){
			print ("instatiate tracker");
			if (previousObj1 != null) {
				Destroy (previousObj1);
			}
			
			print ("scan name Hae\t" + scanEachSingleTracker + "trackr am" + trackerName);
			GameObject obj = Instantiate (Resources.Load ("AR Targets/" + scanEachSingleTracker + "/" + trackerName)) as GameObject;
			obj.transform.SetParent (GameObject.Find (trackerName).transform);
			
			previousObj1 = obj;
		
		}


		#region KUBE

		/// <summary>
		/// Loads the question set, waits 2.5 seconds, then for scene letters A to D sets the
		/// scan-scene index and map count. It opens the scene when in try-us-out or unlocked, and
		/// otherwise shows the serial key screen; any other letter does nothing after the wait.
		/// </summary>
		public IEnumerator LoadQuestionsSet(string sceneName)
		{
		Debug.LogError ("LoadQuestionsSet"+sceneName);
		
			clickedSceneName = sceneName;
			
		QuizManager.quizManager.LoadQuestions (sceneName);


			
			yield return new WaitForSeconds (2.5f);
			
			Debug.LogError(sceneName);
			// A maps to index 3, B to 2, C to 1 and D to 4, matching the box codes that
			// checkWhichLockToOpen looks for.
			if (sceneName == "A") {
			
			EmailLogin.IndexOfScanScene = 3;
			LoadMapLevels.SetCount(10);
			
			if(isPressedTryUsOut){
				
				StartCoroutine(SceneLoad("Animal"));

			}
			else if(PlayerPrefs.GetInt("openSceneA") - (int.Parse(EmailLogin.currentUserId)) ==1){

				lockImage1.SetActive(false);
				
				
				Debug.Log ("callbyAnimalA"+10+"Objects");
				StartCoroutine(SceneLoad("Animal"));
			}
				
			else
				LoadSerialKeyScreen();
				
		}
			
		else if(sceneName == "B"){
			
			EmailLogin.IndexOfScanScene = 2;
			LoadMapLevels.SetCount(7);
			
			if(isPressedTryUsOut){
				
				StartCoroutine(SceneLoad("WOW"));
				
			}
			else if(PlayerPrefs.GetInt("openSceneB") - (int.Parse(EmailLogin.currentUserId)) ==1){
				
				lockImage2.SetActive(false);
				
				StartCoroutine(SceneLoad("WOW"));
			}
			else
				LoadSerialKeyScreen();
		}
			
		else if(sceneName == "C"){
			
			EmailLogin.IndexOfScanScene = 1;

			LoadMapLevels.SetCount(10);
			
			if(isPressedTryUsOut){
				
				StartCoroutine(SceneLoad("MOI"));
				
			}
			else if(PlayerPrefs.GetInt("openSceneC") - (int.Parse(EmailLogin.currentUserId)) ==1){
				Debug.Log("cllbyc");
				lockImage3.SetActive(false);
				StartCoroutine(SceneLoad("MOI"));
			}
			else
				LoadSerialKeyScreen();
		}
			
			
			
		else if(sceneName == "D"){
			EmailLogin.IndexOfScanScene = 4;

			LoadMapLevels.SetCount(12);
			Debug.Log("dscene"+isSceneD+GameSelection.gameSelected);
			if(isPressedTryUsOut){
				
				StartCoroutine(SceneLoad("Shapes"));
				
			}
			else if(PlayerPrefs.GetInt("openSceneD") - (int.Parse(EmailLogin.currentUserId)) ==1){
				lockImage4.SetActive(false);
				StartCoroutine(SceneLoad("Shapes"));
			}
			else
				LoadSerialKeyScreen();
		}

	}
		
		
		/// <summary>
		/// In scan mode it hands the scene name to the scan selection and finishes at once. In Kube
		/// mode it records the folder, waits half a second, then loads a flappy scene if the
		/// current scene's map is marked complete, or else the "MAP" scene for that name.
		/// </summary>
		public IEnumerator SceneLoad(string sceneName)
		{
			
		if (GameSelection.gameSelected==GameSelection.Game.SCAN) {
			print("scanSceneSaveSelection"+scanSceneSaveSelection +"\nscene"+ Application.loadedLevel);
			scanSceneSaveSelection.ScanLevelSelected (sceneName);
			
		} else if (GameSelection.gameSelected == GameSelection.Game.KUBE) {
			
			Debug.Log ("scebne" + sceneName);

			Debug.Log("jvalue");
			Debug.Log ("plyer" + (PlayerPrefs.GetInt ("SceneB") - ((int.Parse (EmailLogin.currentUserId)) + EmailLogin.IndexOfScanScene)));

			KubeGameManager.folderSelectedKube = sceneName;
			yield return new WaitForSeconds(0.5f);
			// checkWhichMapIsCompleted stores SceneA as id + 4, so the difference is 1 only when
			// IndexOfScanScene is 3; e.g. id 42 gives 46 - (42 + 3) = 1. SceneB, SceneC and SceneD
			// pair with indexes 2, 1 and 4 the same way, so only the current scene's key can
			// match.
			if (PlayerPrefs.GetInt ("SceneA") - ((int.Parse (EmailLogin.currentUserId) )+ EmailLogin.IndexOfScanScene) == 1) {

				Debug.Log("forest");
				Application.LoadLevel ("FlappyBirdForest");
			}
				
			else if (PlayerPrefs.GetInt ("SceneB") - ((int.Parse(EmailLogin.currentUserId) )+ EmailLogin.IndexOfScanScene) == 1) {
				
				Debug.Log("cityflappy");
				Application.LoadLevel ("FlappyBirdWOW");
			}
				
			
			else if (PlayerPrefs.GetInt ("SceneC") - ((int.Parse(EmailLogin.currentUserId) )+ EmailLogin.IndexOfScanScene) == 1) {
				
				Application.LoadLevel ("FlappyBirdCity");
				Debug.Log("wowflappy");
			}
				
						
							
			else if (PlayerPrefs.GetInt ("SceneD") - ((int.Parse(EmailLogin.currentUserId) )+ EmailLogin.IndexOfScanScene) == 1) {
				
				Application.LoadLevel ("FlappyBirdScience");
				Debug.Log("scififlappy");
			} else {
				
				// Reached when the current scene's map is not marked complete, e.g. sceneName
				// "WOW" loads "MAPWOW".
				Application.LoadLevel ("MAP" + sceneName);
			}
			
		}

	}


		/// <summary>
		/// Codes "3", "2", "1" and "4" unlock A, B, C and D, each stored as the user id plus 1. "5"
		/// only sets isSceneE. An absent code clears the bool but leaves its PlayerPrefs key
		/// unchanged, so an earlier unlock remains.
		/// </summary>
		public void checkWhichLockToOpen(List<string> openedBoxIndexes,string clickedBy)
		{	ClickedBY = clickedBy;

		foreach (string eachString in openedBoxIndexes) {
			Debug.LogError ("listnvi"+eachString);
			}
		if(openedBoxIndexes.Contains("3"))
			{
			Debug.Log("jp");
			PlayerPrefs.SetInt("openSceneA", (int.Parse( EmailLogin.currentUserId))+1);
			isSceneA = true;
			}

		

		else
			{
			Debug.Log("scenceA false");
			isSceneA = false;
			}


		if(openedBoxIndexes.Contains("2"))
		{
			PlayerPrefs.SetInt("openSceneB", (int.Parse( EmailLogin.currentUserId))+1);
			isSceneB = true;
		}
		else
			isSceneB = false;

		if(openedBoxIndexes.Contains("1"))
		{
			PlayerPrefs.SetInt("openSceneC", (int.Parse( EmailLogin.currentUserId))+1);
			isSceneC = true;
		}
		else
			isSceneC = false;

		if(openedBoxIndexes.Contains("4"))
		{
			PlayerPrefs.SetInt("openSceneD", (int.Parse( EmailLogin.currentUserId))+1);
			isSceneD = true;
		}
		else
			isSceneD = false;

		if(openedBoxIndexes.Contains("5"))
		{
			isSceneE = true;
		}
		else
			isSceneE = false;
	}


		public void GoToBoxScreen(string calledBy)
		{
		Debug.Log ("calledby" + calledBy + EmailLogin.childID);

		SoundHandler.soundHandler.ButtonClickSound (0, 1f);
		if (isloginbychild) {
		// A child with no child id gets the message and stays on the current screen.
		if (EmailLogin.childID == "0" || EmailLogin.childID == string.Empty) {

				CustomizeExperienceForParent.instance.SetValueForMessageBox ("Add Atleast One Child Or login As Parent");
				return;
				}
					}
		// Only "Scan" acts here: it records the scan mode and starts loading the scan scene
		// asynchronously; other values do nothing further.
		if (calledBy == "Scan") {
			GameSelection.gameSelected = GameSelection.Game.SCAN;
			Application.LoadLevelAsync ("ScanGame");

					}


				}


		/// <summary>
		/// Each present code stores a completion marker of the user id plus an offset (C +2, B +3,
		/// A +4, D +5, E +1) that SceneLoad compares against; an absent code resets the key to 0,
		/// so this call replaces all earlier markers.
		/// </summary>
		public void checkWhichMapIsCompleted(List<string> AllCompletedMaps)
		{

		if(AllCompletedMaps.Contains("1"))
		{
			PlayerPrefs.SetInt("SceneC", (int.Parse( EmailLogin.currentUserId))+2);
		}
		else
			PlayerPrefs.SetInt("SceneC",0);


		if(AllCompletedMaps.Contains("2"))
		{
			
			PlayerPrefs.SetInt("SceneB", (int.Parse( EmailLogin.currentUserId))+3);
		}
		else
			PlayerPrefs.SetInt("SceneB",0);


		if(AllCompletedMaps.Contains("3"))
		{
			
			PlayerPrefs.SetInt("SceneA", (int.Parse( EmailLogin.currentUserId))+4);
		}
		else
			PlayerPrefs.SetInt("SceneA",0);


		if(AllCompletedMaps.Contains("4"))
		{
			PlayerPrefs.SetInt("SceneD", (int.Parse( EmailLogin.currentUserId))+5);
			
		}
		else
			PlayerPrefs.SetInt("SceneD",0);
		

		if(AllCompletedMaps.Contains("5"))
		{
			
			PlayerPrefs.SetInt("SceneE", (int.Parse( EmailLogin.currentUserId))+1);
		}
		else
			PlayerPrefs.SetInt("SceneE",0);
	}


		public void ChooseWhichSceneToUnlock (string sceneName)
		{
		// Resets the Kube counter before the question set loads; the coroutine runs on this
		// component, so it must be active.
		KubeGameManager.counter = 0;
			StartCoroutine(LoadQuestionsSet(sceneName));

		}

		#endregion

		public void LoadSerialKeyScreen()
		{
			// History always records the scan box screen, even when arriving from the Kube box
			// screen, so Back returns there.
			currentindex = ScreenName.BoxScreenScan;
			screenIndex = ScreenName.SerialKeyScreen;
			
			SaveIndex(screenIndex,currentindex);
		}

		void Update(){
			
		}




        public void ExploreUrl() {
			
			SoundHandler.soundHandler.ButtonClickSound (0, 1f);
			Application.OpenURL (constants.Url_Kube);
		}

		public void ExitApp() {
			
			Application.Quit ();
		}

		/// <summary>
		/// Sets the static flag, shows the home button and hides the logout button in try-us-out
		/// (the reverse otherwise), and persists 1 or 0 for Start to read; either button may be
		/// unassigned and is then skipped.
		/// </summary>
		public void TryUsOutCheck(bool isTryUsOut) {

		isPressedTryUsOut = isTryUsOut;

	if (logoutScanGameMainScreen != null) {
			logoutScanGameMainScreen.SetActive (!isTryUsOut);
		}

		if (homeButton != null) {

			homeButton.SetActive(isTryUsOut);
		}


		if (isPressedTryUsOut) {
			
			
			PlayerPrefs.SetInt("isPressedTryUsOut",1);
			
			
		}
		else
			PlayerPrefs.SetInt("isPressedTryUsOut",0);
			
		print ("preference  funct" + PlayerPrefs.GetInt ("isPressedTryUsOut"));
		print ("Bool Value" + isPressedTryUsOut);
		
		print ("Try us out function internal" + isTryUsOut);
		}

		public void LoginSceneOnScanGameHome() {
		
		SoundHandler.soundHandler.ButtonClickSound (0, 1f);		
			Application.LoadLevel ("LoginScene");
		}
		// Pressing Back Button to load previous Screen
		public void PressbackButton()
		{

			// An empty history leaves the current screen. Popping does not push the screen being
			// left, so repeated presses walk further back.
			if (RecordOfAllIndexes.Count > 0) {

				ScreenName Lastscreen = RecordOfAllIndexes.Pop ();

				ShowScreen (Lastscreen);
			}
		}

		/// <summary>
		/// Pressing Home Button to chage the screen.
		/// </summary>
		public void PressHomeButton() {
			
		// Goes to the sign-up choice without recording history, so Back afterwards returns to
		// whatever was last pushed.
		screenIndex = ScreenName.ChooseSignupForParent;

		ShowScreen (screenIndex);

		SoundHandler.soundHandler.ButtonClickSound (0, 1f);

		}


	}

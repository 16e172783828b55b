using UnityEngine;

/// <summary>
/// The account screens' link to the game's server. Skeleton: the accounts issue writes its work.
/// </summary>
public class EmailLogin : MonoBehaviour {

	public static EmailLogin emailLogin;
	public static string currentUserId = "0";
	public static string childID = string.Empty;
	public static string loginType;
	public static OfflineDataManager.ChildData childData;
	public static OfflineDataManager.ParentData parentData;
	public static int IndexOfScanScene;
	public static bool isScanSceneloaded;
	public static string questionsCategory;

	void Awake()
	{
		emailLogin = this;
	}

	public void AddChildInfo(string fName, string lName, string gender, string age, string grade, string city, string school, string callInitiateBy) { }
	public void CustomizeExperienceforparent(string fName, string lName, string gender, string callInitiateBy) { }
	public void CustomizeExperienceForChildInfo(string fName, string lName, string age, string grade, string city, string school, string gender, string callInitiator) { }
	public void EditChildProfile(string fName, string lName, string age, string grade, string city, string school, string gender, string callInitiator) { }
	public void CheckVerificationCode(string code) { }
	public void ResendVerificationCode() { }
	public void GetChildProfile(string childId) { }
	public void GetParentProfile() { }
	public void CheckActivationKey(int indexOfScanScene, string key) { }
}

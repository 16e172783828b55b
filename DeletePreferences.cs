/*
 * Removes a fixed set of PlayerPrefs keys covering login, scene flags, scores and counters, and
 * leaves every other stored key in place.
 */
using UnityEngine;

/// <summary>
/// A plain class rather than a component, so callers create it with new instead of attaching it to
/// an object.
/// </summary>
public class DeletePreferences {

	public void DeleteSelectedPreferences(){
		PlayerPrefs.DeleteKey("loginType");
		PlayerPrefs.DeleteKey("UserId");
		PlayerPrefs.DeleteKey("isAapQuitAsChild");

		PlayerPrefs.DeleteKey("openSceneD");
		PlayerPrefs.DeleteKey("openSceneC");
		PlayerPrefs.DeleteKey("openSceneB");
		PlayerPrefs.DeleteKey("openSceneA");

		PlayerPrefs.DeleteKey("gameScore");
		PlayerPrefs.DeleteKey("coinCount");
		PlayerPrefs.DeleteKey("RunInfinite");
		PlayerPrefs.DeleteKey("gameCount");


		PlayerPrefs.DeleteKey("SceneD");
		PlayerPrefs.DeleteKey("SceneC");
		PlayerPrefs.DeleteKey("SceneB");
		PlayerPrefs.DeleteKey("SceneA");
		PlayerPrefs.DeleteKey("isFirstTimeOpen");
        PlayerPrefs.DeleteKey("FemalePlayer");
        PlayerPrefs.DeleteKey("LastImageIndex");
	}
}

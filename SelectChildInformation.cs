/*
 * When clicked, takes this GameObject's name as the child ID, stores it in EmailLogin, switches to
 * the logged-in screen, requests the child and parent profiles, saves the ID to PlayerPrefs, and
 * hides ParentPanel.
 */
using UnityEngine;
using Parse;

public class SelectChildInformation : MonoBehaviour {

    GameObject childWindowPanel;

    // Use this for initialization
    void Start () {
	
	}
   public void CurrentChildInfo()
    {
        // GameObject.Find only finds active objects, so ParentPanel must be active when this runs.
        childWindowPanel = GameObject.Find("ParentPanel");

        EmailLogin.childID = transform.name;
        Debug.Log("user" + EmailLogin.childID);
        ShowAllScreens.instance.LogInWithEmailSuccessfull();
        EmailLogin.emailLogin.GetChildProfile(EmailLogin.childID);
        EmailLogin.emailLogin.GetParentProfile();
        // Persists the selected child ID under this key across sessions.
        PlayerPrefs.SetString("isAapQuitAsChild", EmailLogin.childID);
        childWindowPanel.SetActive(false);
    
    }
}

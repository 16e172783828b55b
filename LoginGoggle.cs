/*
 * Wraps native Google login and logout calls linked into the app, and appends server values to a
 * text field.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;
using Parse;
using System;

public class LoginGoggle : MonoBehaviour {

	public Text _text;


	[DllImport("__Internal", EntryPoint = "GoogleLogin")]
	static extern void GoogleLogin(string ID);

	[DllImport("__Internal", EntryPoint = "GoogleLogOut")]
	static extern void GoogleLogOut();


	public void LoginViagoogle(){

		GoogleLogin("YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com");
	
	}

	public void LogOut(){
		GoogleLogOut ();
	}

	/// <summary>
	/// Splits on commas, trims each part and appends one per line, then the part count; for example
	/// "a, b" gives "a\nb\n2".
	/// </summary>
	private void GetValueFromServer(string str){
		string[] split=str.Split(',');
		for(int i=0;i<split.Length;i++){
			split[i]=split[i].Trim();
			this._text.text+=split[i]+"\n";

		}
		this._text.text+=""+ split.Length;
		Debug.Log ("GetValueFromServer");
	}
}

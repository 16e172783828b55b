/*
 * Loads the scene named LoginScene as soon as this object starts.
 */
using UnityEngine;

public class SplashScreenManager : MonoBehaviour 
{
	public void Start()
	{
		Application.LoadLevel ("LoginScene");
	}

}

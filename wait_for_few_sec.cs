/*
 * Blinks a hint object on a 0.8-second cycle: hidden for the first 0.2 seconds, shown for the
 * remaining 0.6.
 */
using UnityEngine;
using System.Collections;

public class wait_for_few_sec : MonoBehaviour {
	public GameObject handsign;
	

	void Start()
	{
		
	}
	void Update () 
	{
	// For example, at 1.7 s the remainder 0.1 hides it; at 2.0 s the remainder 0.4 shows it.
	if(Time.fixedTime%0.8<0.2)
		{
			handsign.SetActive(false);
		}
	else
		{
			handsign.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Update resets the state every frame, so these calls last only until the next frame.
	/// </summary>
	public void show_handsign()
	{
		handsign.SetActive (true);
	}
	public void hide_handsign()
	{
		handsign.SetActive (false);
	}
	IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		show_handsign();
	}
}

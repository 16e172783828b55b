using UnityEngine;
using System.Collections;

public class blinking : MonoBehaviour {
	public GameObject binking;
	public float timer;
	public bool active_now=true;
	float nextBlink;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	// Shows or hides binking, then toggles it back after timer; a new round starts once a second
	// timer has passed, so each state lasts timer seconds.
	void Update () {
		if (Time.time < nextBlink)
			return;
		nextBlink = Time.time + 2 * timer;
		StartCoroutine (Wait_right_hand_blink (timer));
		start_blinking ();
	}
	/// <summary>
	/// Flips the visibility of binking on each call; active_now holds the state that the next call
	/// will apply.
	/// </summary>
	public void start_blinking()
	{
		if (active_now) {
			binking.SetActive (true);
			active_now = false;
		}
		else 
		{
				binking.SetActive (false);
				active_now = true;
		} 
	}
	/// <summary>
	/// Toggles once more after the given delay.
	/// </summary>
	IEnumerator Wait_right_hand_blink(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		start_blinking ();
	}
	
 
}

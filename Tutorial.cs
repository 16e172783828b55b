/*
 * Plain class that runs a tutorial hop using the caller's coroutines. StartJet(true) starts
 * flight, makes the jet dynamic, zeroes its velocity, pushes it up by 200 and hides the panel.
 * StopJet then waits and calls StartJet(false), which freezes the jet and shows the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tutorial
{
	Vector2 force;
	GameObject _jet;
	GameObject _tutPanel;
	MonoBehaviour _caller;
	float time;
	public Tutorial (GameObject jet, GameObject tutPanel, MonoBehaviour caller)
	{
		_jet = jet;
		_tutPanel = tutPanel;
		_caller = caller;
		force.x = 0f;
		force.y = 200f;
		time = 0.8f;
	}

	public void ShowTutorialMessage (bool show, string message)
	{
		Text textPanel = _tutPanel.GetComponentInChildren<Text> ();
		if (textPanel != null) {
			textPanel.text = message;
		}
		_tutPanel.SetActive (show);
	}

	public void StartJet (bool start, string message)
	{
		JetController.isclicked = start;
		_jet.GetComponent<Rigidbody2D> ().isKinematic = !start;
		_jet.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		_jet.GetComponent<Rigidbody2D> ().AddForce (force);
		ShowTutorialMessage (!start, message);
		if (start) {
			_caller.StartCoroutine (StopJet ());
		}
	}

	IEnumerator StopJet ()
	{
		// The wait grows by 0.2 s on each run: 1.0 s the first time, then 1.2 s.
		time += 0.2f;
		yield return new WaitForSeconds (time);
		StartJet (false, null);
	}
}

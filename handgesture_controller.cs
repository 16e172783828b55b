/*
 * Switches among three hand hint objects so that one shows at a time, and shows or hides a facts
 * panel. A static flag set by hide_all makes Update hide all three hands every frame until reset
 * clears it.
 */
using UnityEngine;
using System.Collections;

public class handgesture_controller : MonoBehaviour {
	public GameObject right_hand;
	public GameObject left_hand;
	public GameObject center_hand;
	public GameObject handsign;
	/// <summary>
	/// Static, so every instance shares it and it persists across scene loads.
	/// </summary>
	static int show_handsign_int=0;
	public GameObject show_knowledge_facts;

	void Start () {
	
	}
	void Update () {
		// While the flag is 1, any show_right, show_left or show_center call is undone on the next
		// frame.
		if(show_handsign_int==1)
		{
			right_hand.SetActive (false);
			left_hand.SetActive (false);
			center_hand.SetActive (false);
		}
	
	}
	public void show_knowledge_facts_func()
	{
		show_knowledge_facts.SetActive (true);
	}
	public void hide_knowledge_facts()
	{
		show_knowledge_facts.SetActive (false);
	}
	public void show_right()
	{
		right_hand.SetActive (true);
		left_hand.SetActive (false);
		center_hand.SetActive (false);

	}
	public void show_left()
	{
		right_hand.SetActive (false);
		left_hand.SetActive (true);
		center_hand.SetActive (false);
		
	}

	public void show_center()
	{
		right_hand.SetActive (false);
		left_hand.SetActive (false);
		center_hand.SetActive (true);
	}
	/// <summary>
	/// Sets the flag and hides the hands at once, without waiting for the next Update.
	/// </summary>
	public void hide_all()
	{
		show_handsign_int = 1;
		right_hand.SetActive (false);
		left_hand.SetActive (false);
		center_hand.SetActive (false);
		Debug.LogError ("Awake Hide all called ");

	}
	public void show_handsign()
	{
		handsign.SetActive (true);
	}
	public void reset()
	{
		show_handsign_int = 0;
	}
	IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		show_handsign ();
	}
}

/*
 * Each frame, this checks the static Visible_game_level_selection.Select_level and shows
 * lock_diano at 4 or lock_dodecahydron at 5; nothing here hides either button again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Active_inactive_control : MonoBehaviour {
	public bool lock_active, unlock_active, back_active, screenshot_active;
	public Button lock_diano, lock_dodecahydron;
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		if (Visible_game_level_selection.Select_level.Equals (4)) {
			lock_diano.gameObject.SetActive (true);
		}
		if(Visible_game_level_selection.Select_level.Equals(5)){
			lock_dodecahydron.gameObject.SetActive(true);
		}

	}






}

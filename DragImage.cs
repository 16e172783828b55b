/*
 * Moves a picked image onto the map as the selected state, updating shared GameManager state, then
 * swaps itself for DragOnly.
 */
using UnityEngine;

public class DragImage : MonoBehaviour {
	GameObject map;
    GameObject mappedImage;
    void Start () {
		GameManager.instance.isPresent = true;
	}

	public void SelectImage () {
		// Acts only while no piece has been chosen and zoom is off; setting isFirst then blocks
		// further selections.
		if (!GameManager.instance.isFirst && !GameManager.instance.zoom) {
			GameManager.instance.listGameObject.Add (gameObject);
			GameManager.instance.stateText.text = transform.name;
			GameManager.instance.text.text = "";
			GameManager.instance.isFirst = true;
			transform.position = GameManager.instance.objStatepPostion.transform.position;
			map = GameObject.Find ("Map");
			transform.SetParent (map.transform);
            // SetParent keeps the world scale, so the local scale is reset to one under Map.
            transform.localScale = Vector2.one;
            gameObject.AddComponent<DragOnly>();
            Destroy(GetComponent<DragImage>());
            GameManager.instance.TimerForStateSelection ();
		}
	}
}//End of Class

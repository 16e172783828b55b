/*
 * Plain class, not a component, that moves the button named image1 to the mouse position.
 */
using UnityEngine.UI;
using UnityEngine;

namespace mapscripts
{
	public class settingpos {
		private Button image1;
			public void settingposition(){
				image1 = GameObject.Find ("image1").GetComponent<Button> ();
				// Mouse coordinates are in screen pixels, with z fixed at 0.
				image1.transform.position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
			}
			public void moveobject(){
				Debug.Log ("hello");
			}
}
}

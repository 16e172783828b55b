/*
 * Finds four images by name at start, and move snaps a given object to the position of the object
 * named base.
 */
using UnityEngine.UI;
using UnityEngine;

namespace mapscripts
{
	public class gettingdown : MonoBehaviour {
		private Image image1;
		private Image image3;
		private Image image4;
		private Image image2;
		private bool drag;
		private matchingpos pos;

		void Start(){
			image1 = GameObject.Find ("image1").GetComponent<Image> ();
			image2 = GameObject.Find ("image2").GetComponent<Image> ();
			image3 = GameObject.Find ("image3").GetComponent<Image> ();
			image4 = GameObject.Find ("image4").GetComponent<Image> ();
				
		}
		void Update(){
			
		}
		public void move(GameObject x){
			Image movingimage = x.GetComponent<Image> ();
			// The snap happens only while drag is true and clears it, so each true value allows a
			// single move.
			if (drag) {
				movingimage.GetComponent<RectTransform>().position = GameObject.Find ("base").GetComponent<RectTransform> ().position;
				drag = false;
			}
		}


}
}

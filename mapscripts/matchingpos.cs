/*
 * Lets a piece image follow the mouse and checks whether it sits on its matching target.
 * moveobject places it at the mouse position, checkformatch pairs the piece with its target by
 * name and compares their positions, and move sends it to the object named base.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace mapscripts
{	
	public class matchingpos:MonoBehaviour {
		private Image image1, image2, image2c, imagedup;
		private gettingdown down;


		void Start(){
			down = new gettingdown ();
		}
		void Update(){
			
		}
		/// <summary>
		/// Follows the mouse in screen coordinates; on the frame the left button is released, it
		/// stays at the drop point.
		/// </summary>
		public void moveobject(){
				image1 = gameObject.GetComponent<Image> ();
				Debug.Log (image1.name);
			image1.transform.position = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, 0);

			if (Input.GetMouseButtonUp (0)) {
				image1.transform.position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
			}
				

		}

		/// <summary>
		/// The target name is the piece name plus c, so image3 pairs with image3c.
		/// </summary>
		public void checkformatch(){
			image2 = GetComponent<Image> ();
			if (image2.gameObject.name.Equals ("image1")) {
				image2c = GameObject.Find ("image1c").GetComponent<Image> ();
			}else if (image2.gameObject.name.Equals ("image2")) {
				image2c = GameObject.Find ("image2c").GetComponent<Image> ();
			}else if (image2.gameObject.name.Equals ("image3")) {
				image2c = GameObject.Find ("image3c").GetComponent<Image> ();
			}else if (image2.gameObject.name.Equals ("image4")) {
				image2c = GameObject.Find ("image4c").GetComponent<Image> ();
			}
			if (image2 != null && image2c != null) {
				Vector3 a = image2.transform.position;
				Vector3 b = image2c.transform.position;
				// Both axes within 0.2 units; the target turns grey and the dragged piece is
				// destroyed.
				if (Mathf.Abs (a.x - b.x) < 0.2f && Mathf.Abs (a.y - b.y) < 0.2f) {
					image2c.GetComponent<Image> ().color = Color.gray;
					Destroy (image2.gameObject);
				}
			}
		}
		public void move(){
			// Runs while imagedup is unset; the first run stores this piece in imagedup.
			if (imagedup == null || imagedup.gameObject.Equals(!gameObject)) {
				Image image3 = GetComponent<Image> ();
				// Sets the layout minimum size to 147 by 66 before moving the piece onto base.
				image3.gameObject.GetComponent<LayoutElement> ().minWidth = 147;
				image3.gameObject.GetComponent<LayoutElement> ().minHeight = 66;
				image3.GetComponent<RectTransform> ().position = GameObject.Find ("base").GetComponent<RectTransform> ().position;
				imagedup = image3;
				Debug.Log ("baseposition");
			}			

		}
	}
}

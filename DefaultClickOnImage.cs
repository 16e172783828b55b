/*
 * Attaches a DragImage to this object and runs its selection immediately.
 */
using UnityEngine;

public class DefaultClickOnImage : MonoBehaviour {

	public void SelectImage () {
		gameObject.AddComponent<DragImage> ().SelectImage ();
	}

}

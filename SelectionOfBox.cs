/*
 * Keeps the selected content box in a static field that any script can read.
 */
using UnityEngine;

public class SelectionOfBox : MonoBehaviour {

    public enum Box{
		WOW=0,
		MOI,
		ANIMALS,
		SCIENCE,
		SHAPES3D
	}
	public static Box boxSelected;

	void Start () {
	
	}
	void Update ()
    {
	
	}
}

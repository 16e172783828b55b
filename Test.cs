using UnityEngine;

public class Test : MonoBehaviour {

    GameObject plane1;
    GameObject plane2;

    float relativeDistance;

	// Use this for initialization
	void Start () {

        // Find returns null when no active object has that name, and Start would then throw on the
        // transform access.
        plane1 = GameObject.Find("Plane1");
        plane2 = GameObject.Find("Plane2");

        // The distance is in world units between the object origins.
        relativeDistance = Vector3.Distance(plane1.transform.position , plane2.transform.position);

        Debug.Log("<color=red>Distance: "+ relativeDistance+"</color>");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

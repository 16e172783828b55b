using UnityEngine;

/// <summary>
/// Moves this object every frame while the shared flag on JetController is set.
/// </summary>
public class Speed : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
   

        // Step is per frame, not scaled by time, so speed varies with frame rate.
        if (JetController.isclicked)
            this.transform.Translate(-speed, 0, 0);

    }
}

/*
 * Bobs the object up and down by 0.01 units per frame. It rises until y reaches maxHeight, then
 * movingDown keeps it falling until y reaches minHeight, where the flag clears and it climbs
 * again.
 */
using UnityEngine;

public class BeeMovement : MonoBehaviour
{

	Vector3 rotation;
	bool movingDown;
	public float maxHeight;
	public float minHeight;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameObject.transform.position.y < maxHeight && !movingDown) {
			rotation = gameObject.transform.position;
			rotation.y += 0.01f;
			gameObject.transform.position = rotation;
		} else if (gameObject.transform.position.y > minHeight) {
			movingDown = true;
			rotation = gameObject.transform.position;
			rotation.y -= 0.01f;
			gameObject.transform.position = rotation;
		} else
			movingDown = false;
	
		
	}
}

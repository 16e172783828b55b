/*
 * Turns two-finger touch into camera zoom or panning. When the fingers are more than 200 pixels
 * apart, moving them changes the field of view; otherwise the first finger's movement pans the
 * object's local position. The first block sets the starting readings when a touch begins and
 * stops panning when one ends, and the second block acts on movement.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour {
	public float minPinchSpeed;
	public float minDistance;
	public float touchDelta = 0.0f;
	public float previousDistance;
	public float currentDistance;
	public float speedTouch0 = 0.0f;
	public float speedTouch1 = 0.0f;
	public float currentPositionY;
	public float previousPositionY;
	public float currentPositionX;
	public float previousPositionX;
	private Transform parent;
	public float movementSpeed;
	public float upLimit;
	public float LowLimit;
	public float leftLimit;
	public float rightLimit;
	public bool shouldMove;
	Vector3 rotation;
	float x_Prev_Pos;
	float y_Prev_Pos;
	float x_Current_Pos;
	float y_Current_pos;
	
	public Transform aroundTarget_X;
	public Transform aroundTarget_Y;
	float x_RotateAngle;
	float y_RotateAngle;
	private float speed=1;
	public float maxOut = 15;
	public float maxIn = 5;
	private float currentZ;
	
	void Awake()
	{
		parent = transform.parent;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount == 2) {
			
			// A new finger resets both previous and current readings, so the first move is
			// measured from this touch-down point and not from an earlier gesture.
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
			{
				currentZ = transform.localPosition.z;
				previousPositionY = currentPositionY = Input.GetTouch(0).position.y;
				previousPositionX = currentPositionX = Input.GetTouch(0).position.x;
				shouldMove = true;
				Debug.Log (currentPositionY);
				
				previousDistance = currentDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			}
			else if( Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
			{
				shouldMove = false;
			}
		}
		
		if (Input.touchCount == 2) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				currentPositionY = Input.GetTouch(0).position.y;
				currentPositionX = Input.GetTouch(0).position.x;
				currentDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);                       
				if( Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) > 200)
				{                             
					Debug.Log("ZOOM " + Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) );
					// previousDistance is only set when a touch begins, so this compares against
					// the starting spread. Wider than at the start narrows the view by speed (1)
					// on each moved frame, and narrower widens it, always clamped to maxIn..maxOut
					// (5..15 by default).
					if (currentDistance > previousDistance)
					{
						// After any zoom, panning stays off until a finger is lifted and placed
						// again.
						shouldMove = false;
						GetComponent<Camera> ().fieldOfView = Mathf.Clamp (GetComponent<Camera> ().fieldOfView - 1 * speed, maxIn, maxOut);
					}
					else
					{
						shouldMove = false;
						GetComponent<Camera> ().fieldOfView = Mathf.Clamp (GetComponent<Camera> ().fieldOfView + 1 * speed, maxIn, maxOut);
						
					}
				}
				
				if (shouldMove) {
					Debug.Log("move");
					currentZ = transform.localPosition.z;
					// The offset runs opposite to the finger. With movementSpeed 0.01 and the
					// finger moving from x 300 to 350, x changes by -0.5.
					transform.localPosition += new Vector3 (movementSpeed*(previousPositionX-currentPositionX), movementSpeed*(previousPositionY-currentPositionY), 0);
					// Restores the z saved above, so panning only ever changes x and y.
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, currentZ);
					previousPositionX = currentPositionX;
					previousPositionY = currentPositionY;
				}
			}
			
			
		}
		
		
	}
}

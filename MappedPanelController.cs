using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Records the mouse position at drag start and drag end and logs each pointer event on the panel.
/// </summary>
public class MappedPanelController : MonoBehaviour {


    Vector3 startPosition;
    Vector3 endPosition;

    public void OnBeginDrag()
    {
        startPosition = Input.mousePosition;
        Debug.Log("Mouse Begin Drag");
    }

    public void OnDrag()
    {
        Debug.Log("Mouse Drag");
    }

    public void OnEndDrag()
    {
        endPosition = Input.mousePosition;
        // A drag counts as leftward when it ends at a smaller screen x than where it started.
        if(endPosition.x < startPosition.x)
        {
        }

        Debug.Log("Mouse End Drag");
    }

    public void OnPointerClick()
    {
        Debug.Log("Mouse Clicked");
    }


    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

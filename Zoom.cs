/*
 * Uses a double click to switch a zoomed view on or off. Zooming moves the scroll list out of
 * view, doubles this object's scale, enlarges the Timer and resets the dragged object to its start
 * position. Switching off restores the saved list position and Timer scale.
 */
using UnityEngine;

public class Zoom : MonoBehaviour {
    
    float _doubleTapTimeD;

    bool flag;

    public GameObject scroolList;

    bool flag2;

    float lastdetlavalue;

    Vector3 lastScale;

    /// <summary>
    /// Snaps the DragOnly object found in the scene back to GameManager's start-position object, so
    /// the object stays in a known place whenever the scale changes.
    /// </summary>
    private void InitialPosition()
    {
        DragOnly objDrag= FindObjectOfType<DragOnly>();

        objDrag.transform.position = GameManager.instance.objStatepPostion.transform.position;
    }


    // Update is called once per frame
    void Update () {
        bool doubleTapD = false;




        if (Input.GetMouseButtonDown(0)) { 
            // A press within 0.2 s of the previous press counts as a double tap. The stored time
            // updates on every press, so three quick presses toggle twice.
            if (Time.time < _doubleTapTimeD + 0.2f) { doubleTapD = true; GameManager.instance.zoom = !GameManager.instance.zoom; }

            _doubleTapTimeD = Time.time;
        }
        
        
        if (doubleTapD) { 
            Debug.Log("DoubleTapD");

            if (GameManager.instance.zoom)
            {
                GameManager.instance.scroolListLastPostion = scroolList.transform.localPosition;
                // Puts the list two screen heights below this object's y, which keeps it out of
                // view while zoomed.
                scroolList.transform.localPosition = new Vector3(0, transform.localPosition.y - (Screen.height * 2), 0);
                transform.localScale = new Vector2(2, 2);
                InitialPosition();
                // The Timer scale is saved before it is overwritten, so the unzoom branch can
                // restore it.
                lastScale = GameObject.Find("Timer").transform.localScale;
                GameObject.Find("Timer").transform.localScale = new Vector3(1.5f ,1.5f ,1.5f);
            }
            else
            {
                scroolList.transform.localPosition = GameManager.instance.scroolListLastPostion;
                transform.localScale = Vector2.one;
                InitialPosition();
                GameObject.Find("Timer").transform.localScale = lastScale;
            }
        }

    }
}

/*
 * While the pointer is held on this UI element, Update rescales the object tagged "Model" every
 * frame by zoomSpeed on all three axes. The direction set on this button decides whether the model
 * shrinks toward modelCurrentScale.x or grows toward MAX_ZOOM. The model is looked up on each
 * press, and releasing the pointer stops the scaling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScanZoomManager : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public GameObject cameraZoom;
    public Text debugText;
    private int count;
    public eZoom Direction;
    [Range(0, 5)]
    public float zoomSpeed;
    public GameObject generatedModel;
    public Vector3 modelCurrentScale;
    private bool mouseDown;
    private int MIN_ZOOM = 1;
    private int MAX_ZOOM = 15;


    public void OnPointerDown(PointerEventData eventData)
    {
        // A new lookup on every press picks up newly spawned models. If nothing has the tag, this
        // is null and Update does nothing.
        generatedModel = GameObject.FindWithTag("Model");
        mouseDown = true;
        print("Model " + generatedModel);

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        mouseDown = false;
    }

    void Update()
    {
        if (mouseDown && generatedModel != null)
        {
            switch (Direction)
            {
                case eZoom.ZoomIn:
                    print("dsadaadda");
                    // ZoomIn lowers the scale and stops once x is no longer above the floor. The
                    // last step can overshoot: for example, x of 1.3 with a floor of 1.0 and a
                    // speed of 0.5 ends at 0.8.
                    if (generatedModel.transform.localScale.x > modelCurrentScale.x)
                    {
                        print("Zoom in ");
                        generatedModel.transform.localScale -= new Vector3(zoomSpeed, zoomSpeed, zoomSpeed);
                    }
                    break;
                case eZoom.ZoomOut:
                    print("adwwwww");
                    // Only x is compared against the cap, and the last step can pass it: for
                    // example, 14.8 grows to 15.3. The step is per frame, so the rate depends on
                    // frame rate.
                    if (generatedModel.transform.localScale.x < MAX_ZOOM)
                    {
                        print("Zoom out ");
                        generatedModel.transform.localScale += new Vector3(zoomSpeed, zoomSpeed, zoomSpeed);
                    }
                    break;
            }
        }
    }
    
}

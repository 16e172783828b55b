/*
 * Lets a UI image be dragged under the pointer through the EventSystem begin, drag and end
 * callbacks, moving the image itself rather than a copy. OnBeginDrag records the image and a
 * starting plane, SetDraggedPosition places it on each event, and OnEndDrag removes the temporary
 * CanvasGroup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class DragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public bool dragOnSurfaces = true;
	
	private GameObject m_DraggingIcon;
	private RectTransform m_DraggingPlane;
	GameObject parentContainer;


	// Use this for initialization
	void Start () {	
	}

    public void OnBeginDrag(PointerEventData eventData) {
		m_DraggingIcon = gameObject;
		CanvasGroup canvasGroup = m_DraggingIcon.AddComponent<CanvasGroup>();
		// While the piece ignores raycasts, pointerEnter reports the surface beneath it, which
		// SetDraggedPosition uses as the plane.
		canvasGroup.blocksRaycasts = false;
		m_DraggingPlane = transform as RectTransform;
		SetDraggedPosition(eventData);
	}

	/// <summary>
	/// Does nothing until OnBeginDrag has set m_DraggingIcon.
	/// </summary>
	public void OnDrag(PointerEventData data) {
		if (m_DraggingIcon != null)
			SetDraggedPosition(data);
	}
	
	private void SetDraggedPosition(PointerEventData data) {
		// With dragOnSurfaces, the plane follows the surface under the pointer; otherwise it keeps
		// its last value, the piece's own rect from OnBeginDrag.
		if (dragOnSurfaces && data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
			m_DraggingPlane = data.pointerEnter.transform as RectTransform;
		var rt = m_DraggingIcon.GetComponent<RectTransform>();
		Vector3 globalMousePos;
		// When the screen point cannot be projected onto the plane, the piece stays where it was.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos))
		{
			rt.position = globalMousePos;
			rt.rotation = m_DraggingPlane.rotation;
		}
	}

	public void OnEndDrag(PointerEventData eventData) {
		Destroy(m_DraggingIcon.GetComponent<CanvasGroup>());
	}

	public void MyDisplay(){
		Debug.Log ("My Display working");
	}
}

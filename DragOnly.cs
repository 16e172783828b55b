/*
 * A draggable piece follows the pointer while dragged. On release it finds a scene object with its
 * own name, and if the two are less than 50 units apart it counts as placed: the piece is
 * destroyed, the target image becomes opaque and the shared GameManager UI is reset. When the
 * placed count reaches the level total, the completion screen shows and a per-scene PlayerPrefs
 * value is stored. A miss shows the error message for 1.5 seconds. Meanwhile a coroutine started
 * in Start returns an unplaced piece to the scroll list after about 30 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragOnly : MonoBehaviour, IDragHandler, IEndDragHandler
{
	GameObject mappedImage;
	GameObject scrollingPanel;
	int index = 0;

	public bool isPresent = false;
	// Use this for initialization
	void Start () 
	{
		isPresent = true;
		scrollingPanel = GameObject.Find ("ScrollingPanel");
		// The button stays disabled while the piece is live and is enabled again in
		// RepositionObjects.
		GetComponent<Button> ().interactable = false;
		StartCoroutine (clock ());
	}

	#region IDragHandler implementation

	public void OnDrag (PointerEventData data)
	{
		// isPresent turns false after placement or repositioning, so later drags do nothing.
		if (isPresent) {
			transform.position = Input.mousePosition;
		}
	}

	IEnumerator clock()
	{
		// The loop runs for i from 0 to 100, which is 101 waits of 0.3 s, about 30.3 s, before the
		// piece is sent back.
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.3f);
		}
		RepositionObjects ();
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		// The piece shares its target's name, so it is renamed for the lookup and cannot find itself.
		string pieceName = this.name;
		this.name = string.Empty;
		mappedImage = GameObject.Find (pieceName);
		this.name = pieceName;
		Debug.LogError ("End Drag");
		if (Vector3.Distance (this.transform.localPosition, mappedImage.transform.localPosition) < 50) {
			GameManager.instance.StopAllCoroutines ();
			GameManager.instance.clockImage.fillAmount = 0f;//reset clock timer
			{
				GameManager.instance.currentCountOfPlacedObjects++;
				ObjectDestroy ();
				Delay ();
				Debug.LogError (GameManager.instance.currentCountOfPlacedObjects);
				// The goal count comes from LoadMapLevels and is compared for exact equality.
				if (GameManager.instance.currentCountOfPlacedObjects == LoadMapLevels.currentCountOfPlacedObjects) {
					Debug.LogError ("Well done You Placed All Objects Perfectly.Go Ahead");
					GameManager.instance.erromMessage.SetActive (true);
					GameManager.instance.erromMessage.transform.position = new Vector2 (GameManager.instance.erromMessage.transform.position.x, GameManager.instance.erromMessage.transform.position.y - 200);
					GameManager.instance.HurrahScreen.SetActive (true);
					if (EmailLogin.IndexOfScanScene == 1) 
					{
						// The stored value is the user id plus an offset of 2 to 5 per scene, so
						// id "7" at index 1 stores 9 under SceneC.
						PlayerPrefs.SetInt ("SceneC", int.Parse(EmailLogin.currentUserId)+2);
					}
					if (EmailLogin.IndexOfScanScene == 2) 
					{
						PlayerPrefs.SetInt ("SceneB", int.Parse(EmailLogin.currentUserId)+3);
					}
					if (EmailLogin.IndexOfScanScene == 3) 
					{
						PlayerPrefs.SetInt ("SceneA", int.Parse(EmailLogin.currentUserId)+4);
					}
					if (EmailLogin.IndexOfScanScene == 4) 
					{
						PlayerPrefs.SetInt ("SceneD", int.Parse(EmailLogin.currentUserId)+5);
					}
				}
			}
		} else {
			GameManager.instance.erromMessage.SetActive (true);
            // Cancelling first means repeated misses restart the 1.5 s timer instead of stacking
            // hides.
            CancelInvoke("Delay");
            Invoke("Delay",1.5f);
		}
	}

	private void Delay()
	{
		GameManager.instance.erromMessage.SetActive (false);
	}

	public void ObjectDestroy()
	{
		isPresent = false;
		DestroyImmediate (this.gameObject);
		// mappedImage is set by OnEndDrag just before this call, so ObjectDestroy relies on that
		// order.
		Image mappedImageTemp=mappedImage.GetComponent<Image>();
		Color mappedImageTempColor=mappedImageTemp.color;
		mappedImageTempColor.a=1f;
		mappedImageTemp.color=mappedImageTempColor;
		GameManager.instance.isFirst = false;
        GameManager.instance.text.text = "Select Image";
        GameManager.instance.stateText.text = string.Empty;
        GameManager.instance.clockImage.fillAmount = 0f;
	}

	private void RepositionObjects()
	{
		isPresent = false;
		GetComponent<Button> ().interactable = true;
		GameManager.instance.isFirst = false;
		GameObject objectList = GameObject.Find ("ScrollListObjects");
		Transform obj = objectList.transform;

		this.transform.SetParent (obj);

		this.transform.localScale = Vector3.one;
		obj.localEulerAngles = Vector3.zero;
		obj.localScale = Vector3.one;
        GameManager.instance.text.text = "Select Image";
        GameManager.instance.stateText.text = string.Empty;
        GameManager.instance.clockImage.fillAmount = 0f;
        // Removing only this component keeps the piece in the list as a plain, now clickable,
        // button.
        DestroyImmediate (GetComponent<DragOnly>());
	}
	#endregion


}

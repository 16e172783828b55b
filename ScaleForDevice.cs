/*
 * Sets resoulutionFactor to the screen's aspect relative to 1024:768, so 1366×768 gives about
 * 1.33. When the screen is wider, the object's width is stretched by that factor.
 */
using UnityEngine;

public class ScaleForDevice : MonoBehaviour
{

	public static float resoulutionFactor;

	void Awake ()
	{

		float H = Screen.height;
		float W = Screen.width;

		float WResFact = W/1024;
		float HResFact = H/768;
		resoulutionFactor = WResFact/HResFact;
		if (WResFact > HResFact) {
			transform.localScale = new Vector3 (WResFact / HResFact, 1, 1);

		}
	}

}

using UnityEngine;

/// <summary>
/// Sets the clear flag of the scan camera it sits on.
/// </summary>
public class ChangeCameraFlag : MonoBehaviour {

	public static ChangeCameraFlag changeCameraFlag;

	void Awake()
	{
		changeCameraFlag = this;
	}

	public void ChangeFlag(CameraClearFlags flag)
	{
		GetComponent<Camera>().clearFlags = flag;
	}
}

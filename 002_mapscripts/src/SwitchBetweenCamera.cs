using UnityEngine;

/// <summary>
/// Drives the device camera behind the scan scene. Skeleton: the scan issue writes its work.
/// </summary>
public class SwitchBetweenCamera : MonoBehaviour {

	public GameObject cameraTextureRear;

	public void CameraSwitchOff() { }
}

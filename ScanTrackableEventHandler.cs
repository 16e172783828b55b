using UnityEngine;
using Vuforia;

/// <summary>
/// On an image target: tells the scan game when the camera finds or loses the target.
/// </summary>
public class ScanTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {

	public void OnTrackableStateChanged(bool tracked)
	{
		TrackableBehaviour trackable = GetComponent<TrackableBehaviour>();
		if (tracked) {
			ScanGameManager.scanGameManager.DetectedTrackableName(trackable);
			ScanGameManager.scanGameManager.EventsToBeDoneOnTrackerFound();
			ScanGameManager.scanGameManager.SeekingScreenState(false);
			// A box's target gets its model when it is the one picked from the list.
			if (trackable.TrackableName == ShowAllScreens.instance.objectToTrack)
				ShowAllScreens.instance.InstantiateObject(trackable.TrackableName);
		} else {
			ScanGameManager.scanGameManager.EventsToBeDoneOnTrackerLost();
			ScanGameManager.scanGameManager.SeekingScreenState(true);
		}
	}
}

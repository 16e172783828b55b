using UnityEngine;

/// <summary>
/// Which game the box screens serve: the scan game or the kube game. Sits on ShowAllScreens' object.
/// </summary>
public class GameSelection : MonoBehaviour {

	public enum Game
	{
		SCAN,
		KUBE
	}

	public static Game gameSelected;

	public void ScanGameSelected()
	{
		gameSelected = Game.SCAN;
	}

	public void KubeGameSelected()
	{
		gameSelected = Game.KUBE;
	}
}

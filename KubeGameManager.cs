using UnityEngine;

/// <summary>
/// The kube game's shared state: the box's subcategory counter, the score and the box folder.
/// </summary>
public class KubeGameManager : MonoBehaviour {

	public static int counter;
	public static bool isPressedHomeInkube;
	public static int scores;
	public static string folderSelectedKube = string.Empty;
	public static KubeGameManager kubeGameManager;

	/// <summary>
	/// Points added for each right answer.
	/// </summary>
	public int pointsPerAnswer = 100;

	void Awake()
	{
		kubeGameManager = this;
	}

	public void IncreaseScore()
	{
		scores += pointsPerAnswer;
	}
}

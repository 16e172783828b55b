using UnityEngine;

public class TestGUI : MonoBehaviour
{
    int first;
	// Use this for initialization
	void Start ()
    {
		
	}

}

using UnityEngine;
using UnityEngine.SceneManagement;

public class StartAnimator : MonoBehaviour 
{	
	void Awake () 
	{
    }
	
	// Update is called once per frame
	void Update () 
	{
	}

    
}

using UnityEngine;

public class login_manager : MonoBehaviour {

	public GameObject sign_up, sign_in, sign_in_up;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each handler leaves exactly one panel active; sign_in_up is always hidden.
	/// </summary>
	public void sign_in_clicked()
	{
		sign_up.SetActive (false);
		sign_in.SetActive (true);
		sign_in_up.SetActive (false);

	}
	public void sign_up_clicked()
	{
		sign_up.SetActive (true);
		sign_in.SetActive (false);
		sign_in_up.SetActive (false);

	}

}

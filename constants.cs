using UnityEngine;

public class constants {
	/// <summary>
	/// Ends with a slash, so any relative path added to it needs no leading slash of its own.
	/// </summary>
	static public string Url_Kube = "http://www.learning-portal.example/";
	/// <summary>
	/// The account server that EmailLogin talks to: this machine.
	/// </summary>
	static public string Url_Server = "http://127.0.0.1:47613/";
}

using UnityEngine;

public class constants {
	/// <summary>
	/// Ends with a slash, so any relative path added to it needs no leading slash of its own.
	/// </summary>
	static public string Url_Kube = "http://www.learning-portal.example/";
}

// Stand-in for the phone's share plug-in (Java class com.share.shareapp.MainActivity): there is no
// phone to share from, so it says on the console what it would share.
using UnityEngine;

[JavaClass("com.share.shareapp.MainActivity")]
public static class ShareAppStandIn
{
	public static string share(string file, string text)
	{
		System.Console.WriteLine("[share] " + file + " \"" + text + "\"");
		return "shared";
	}
}

// Stand-ins for the Java classes com.unity3d.player.UnityPlayer (its currentActivity) and
// com.pritarix.networktest.TestNetwork (isConnected(activity)): the answer is this machine's
// network state, read from its interfaces.
using UnityEngine;

[JavaClass("com.unity3d.player.UnityPlayer")]
public static class UnityPlayerStandIn
{
	public class Activity { }
	public static readonly Activity currentActivity = new Activity();
}

[JavaClass("com.pritarix.networktest.TestNetwork")]
public static class NetworkTestStandIn
{
	public static bool isConnected(UnityPlayerStandIn.Activity activity)
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}

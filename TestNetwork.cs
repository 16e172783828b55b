/*
 * Asks an Android Java helper class, through Unity's Java bridge, whether the device is connected,
 * using one lazily created shared instance.
 */
using UnityEngine;

public class TestNetwork 
{
	private static TestNetwork _instance;

	public TestNetwork() 
	{

	}

	public static TestNetwork Instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = new TestNetwork();
			}
			return _instance;
		}
	}


	public bool isConnected()
	{
		// Passes the current Unity activity to the helper's static isConnected method; the using
		// blocks release each Java reference afterwards.
		using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass helperCls = new AndroidJavaClass("com.pritarix.networktest.TestNetwork"))
			return helperCls.CallStatic<bool>("isConnected", activity);
	}
}

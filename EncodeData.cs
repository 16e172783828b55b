using UnityEngine;

/// <summary>
/// Keeps an object on the device under a key: its JSON in PlayerPrefs. Decode gives null for a key
/// never written.
/// </summary>
public class EncodeData {

	private static EncodeData _instance;

	public static EncodeData Instance
	{
		get
		{
			if (_instance == null)
				_instance = new EncodeData();
			return _instance;
		}
	}

	public void Encode<T>(T value, string key)
	{
		PlayerPrefs.SetString(key, JsonUtility.ToJson(value));
	}

	public T Decode<T>(string key)
	{
		string json = PlayerPrefs.GetString(key, string.Empty);
		if (json == string.Empty)
			return default(T);
		return JsonUtility.FromJson<T>(json);
	}
}

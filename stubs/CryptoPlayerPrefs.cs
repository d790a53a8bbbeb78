// Stand-in for the CryptoPlayerPrefs plug-in: keeps values in PlayerPrefs as they are, unencrypted.
using UnityEngine;

public static class CryptoPlayerPrefs
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}

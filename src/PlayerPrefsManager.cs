/*
 * Gives one shared, lazily created instance whose methods pass straight through to Unity's
 * PlayerPrefs, turning bools into ints on the way in and out.
 */
using UnityEngine;

/// <summary>
/// Typed access to PlayerPrefs; bools are kept as 1 and 0.
/// </summary>
public class PlayerPrefsManager
{
	private static PlayerPrefsManager _instance;

	public static PlayerPrefsManager Instance {
		get {
			if (_instance == null) {
				_instance = new PlayerPrefsManager ();
			}
			return _instance;
		}
	}

	public bool GetBool (string key, bool defaultValue)
	{
		// A missing key yields the default as 1 or 0; any stored value other than 1, such as 2,
		// reads as false.
		return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1;
	}

	public void SetBool (string key, bool value)
	{
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}

	public int GetInt (string key, int defaultValue)
	{
		return PlayerPrefs.GetInt (key, defaultValue);
	}

	public void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	public float GetFloat (string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat (key, defaultValue);
	}
}

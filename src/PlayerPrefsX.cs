/*
 * Stores bools in PlayerPrefs as int 1 or 0.
 */
using UnityEngine;


public class PlayerPrefsX {

	public static void SetBool(string name, bool booleanValue) {
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);   
	}

	public static bool GetBool(string name) {
		// Only a stored 1 reads as true. A missing key reads as 0, so it is false.
		return PlayerPrefs.GetInt(name) == 1;
	}

	/// <summary>
	/// Checks HasKey first so the caller's default applies only when nothing was ever stored.
	/// </summary>
	public static bool GetBool(string name, bool defaultValue) {
		if (PlayerPrefs.HasKey(name)) {
			return GetBool(name);
		}
		return defaultValue;   
	}
}

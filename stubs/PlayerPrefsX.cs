// Stand-in for the PlayerPrefsX add-on, not the add-on itself: a bool kept in PlayerPrefs as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX {

	public static void SetBool (string key, bool value) {
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}

	public static bool GetBool (string key, bool defaultValue) {
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key) == 1 : defaultValue;
	}
}

/*
 * Seeds saved defaults the first time the app runs. On Start it checks the first-time flag. If the
 * key is missing or 0, it writes starting coins, four utility counts of 5, locked purchases, track
 * counters and fuel, then sets the flag. Later launches skip all of it.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Uses the default-aware GetBool, so a missing key counts as first time.
		if(!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME,false))
		{
			Debug.Log("enter in lock in app");
			PlayerPrefs.SetInt (AppConstants.COINS,0);
            PlayerPrefs.SetInt(AppConstants.BOMB, 5);
            PlayerPrefs.SetInt(AppConstants.FREEZE, 5);
            PlayerPrefs.SetInt(AppConstants.FIREBALL, 5);
            PlayerPrefs.SetInt(AppConstants.FOODCANE, 5);
            // The flag is written in the same pass as the defaults, so this block does not run
            // again once Start has finished.
            PlayerPrefsX.SetBool (AppConstants.IS_FIRST_TIME, true);
			PlayerPrefsX.SetBool (AppConstants.REMOVE_ADS, false);
			PlayerPrefsX.SetBool (AppConstants.STORE_UNLOCK_GUN_1, false);
			PlayerPrefsX.SetBool (AppConstants.STORE_UNLOCK_GUN_2, false);
			PlayerPrefs.SetInt (AppConstants.RATING_DIALOG, 0);
			PlayerPrefs.SetInt (AppConstants.TRACK_COUNTER_STRING, 1);//////unlock only one track at first time
            // A value of 12 makes SelectionScript unlock only button index 11, the first
            // chapter-two button.
            PlayerPrefs.SetInt(AppConstants.TRACK_COUNTER_STRINGChp2, 12);
            // The tyre flags are stored as the strings "False", not through SetBool.
            PlayerPrefs.SetString (AppConstants.THIRD_TYRE, "False");
			PlayerPrefs.SetString (AppConstants.FOTH_TYRE, "False");
			PlayerPrefs.SetFloat (AppConstants.Fuelvalue,250);
			PlayerPrefs.SetFloat (AppConstants.Moneyprefix,0);
		}
	}
}

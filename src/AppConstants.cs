/*
 * String keys shared across scripts, mostly for PlayerPrefs entries, plus a few in-app product
 * ids. Scripts either reference these constants or repeat the same literals, so changing a value
 * here splits data from any script that still uses the literal.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour
{
    public const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    public const string COINS = "coins";
    public const string BOMB = "bomb";
    public const string FREEZE = "freeze";
    public const string FIREBALL = "fireball";
    public const string FOODCANE = "foodcane";
    public const string IS_FIRST_TIME = "isFirstTime";
    public const string RATING_DIALOG = "rating_dialog";
    public const string REMOVE_ADS = "cts_unlock_remove_ads";
    public const string STORE_UNLOCK_GUN_1 = "commando_unlock_gun_1";
    public const string STORE_UNLOCK_GUN_2 = "commando_unlock_gun_2";
    public const string STORE_UNLOCK_TRACKS = "commando_unlock_tracks";
    public const string TRACK_COUNTER_STRING = "trackcounter";
    public const string TRACK_COUNTER_STRINGChp2 = "trackcounterChp2";
    public const string Moneyprefix = "Money";
    public const string Fuelvalue = "Fuelvalue";
    public const string WheelValue = "WheelValue";
    public const string EnginValue = "EnginValue";
    /// <summary>
    /// Holds the same text as REMOVE_ADS, so the requested product id and the stored remove-ads
    /// flag are one key.
    /// </summary>
    public const string requestDataString = "cts_unlock_remove_ads";
    public const string BUY_200_COINS = "buy_200_coins";
    public const string BUY_300_COINS = "buy_300_coins";
    public const string BUY_500_COINS = "buy_500_coins";
    public const string BUY_1000_COINS = "buy_1000_coins";
    public const string BUY_THIRD_TYRE = "BUY_THIRD_TYRE";
    public const string BUY_FOTH_TYRE = "BUY_FOTH_TYRE";
    public const string THIRD_TYRE = "THIRD_TYR";
    public const string FOTH_TYRE = "FOTH_TYRE";
    public const string SECONDCAR = "SECONDCAR";
    public const string THIRDCAR = "THIRDCAR";
    

	/// <summary>
	/// The product list has exactly one entry, the remove-ads id. The other purchase ids above are
	/// not in it.
	/// </summary>
	public static string[] productList = new string[]{ requestDataString};

}

/*
 * Handles a shop screen whose buttons spend the "coins" value kept in PlayerPrefs. Each gun can be
 * bought once, and a persisted unlock flag guards that. Bombs, freeze, fireball and food each add
 * 5 units per purchase. A successful purchase opens the purchased panel and a failed one opens the
 * insufficient-cash panel, and OkFun closes both. Coin packs go to PurchaseController with a
 * product index.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreScripte : MonoBehaviour {

	
	public GameObject  PurchasedPanal, InsufficentCashPanal;
	public Button Gun1Button, Gun2Button;
	// Use this for initialization
	void Start () {
        PurchasedPanal.SetActive(false);
        InsufficentCashPanal.SetActive(false);



    }


    
    // Update is called once per frame
    void Update () {
		
	}
    public void StoreBuyGuns1()
    {

        if (!PlayerPrefsX.GetBool("commando_unlock_gun_1") && PlayerPrefs.GetInt("coins") >= 1000)
        {
            // Clears the shared GameManager flag, so other scripts reading isGunLocked see a gun
            // as unlocked.
            GameManager.Instance.isGunLocked = false;
           PlayerPrefsX.SetBool("commando_unlock_gun_1", true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1000);
            // Disabling the button stops a repeat purchase in this session; the saved flag stops
            // it in later sessions.
            Gun1Button.interactable = false;
            PurchasedPanal.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("coins") <= 1000)
        {
            // This branch runs when the gun is already owned or coins are below 1000. The panel
            // shows only when coins are at most 1000, so an owned gun with 1500 coins shows
            // nothing.
            InsufficentCashPanal.SetActive(true);
        }
    }

    public void StoreBuyGuns2()
    {

        if (!PlayerPrefsX.GetBool("commando_unlock_gun_2") && PlayerPrefs.GetInt("coins") >= 2000)
        {
            GameManager.Instance.isGunLocked = false;
            PlayerPrefsX.SetBool("commando_unlock_gun_2", true);
            Gun2Button.interactable = false;
            PurchasedPanal.SetActive(true);
            // Both panel and coin changes take effect at once, so the order of these steps has no
            // visible effect.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2000);

        }
        else if (PlayerPrefs.GetInt("coins") <= 2000)
        {
            InsufficentCashPanal.SetActive(true);
        }
    }

    /// <summary>
    /// One handler closes whichever panel is open, so both dialogs' buttons can share it.
    /// </summary>
    public void OkFun()
    {
        PurchasedPanal.SetActive(false);
        InsufficentCashPanal.SetActive(false);
    }
    public void BuyBombs()
    {
        // Consumables have no ownership flag, so they can be bought as often as coins allow: 1200
        // coins buys two packs, leaving 200.
        if(PlayerPrefs.GetInt("coins") >= 500)
        {
            // GetInt returns 0 for a missing key, so the first purchase leaves 5 bombs.
            PlayerPrefs.SetInt("bomb", PlayerPrefs.GetInt("bomb")+5);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500);
            PurchasedPanal.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("coins") <= 500)
        {
            InsufficentCashPanal.SetActive(true);
        }
    }

    public void BuyFreeze()
    {
        if (PlayerPrefs.GetInt("coins") >= 700)
        {
            PlayerPrefs.SetInt("freeze",PlayerPrefs.GetInt("freeze") + 5);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 700);
            PurchasedPanal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("coins") <= 700)
        {
            InsufficentCashPanal.SetActive(true);
        }
    }

    public void BuyFireBall()
    {
        if (PlayerPrefs.GetInt("coins") >= 900)
        {
            PlayerPrefs.SetInt("fireball", PlayerPrefs.GetInt("fireball") + 5);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 900);
            PurchasedPanal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("coins") <= 900)
        {
            InsufficentCashPanal.SetActive(true);
        }
    }

    public void BuyFoodCane()
    {
        if (PlayerPrefs.GetInt("coins") >= 1100)
        {
            PlayerPrefs.SetInt("foodcane", PlayerPrefs.GetInt("foodcane") + 5);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1100);
            PurchasedPanal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("coins") <= 1100)
        {
            InsufficentCashPanal.SetActive(true);
        }
    }

    /// <summary>
    /// Maps a coin amount to a product index, which is not in size order (10000 uses 2). Any other
    /// amount does nothing.
    /// </summary>
    public void buyCoins(int coins)
    {
        switch(coins)
        {

            case 1000:
                PurchaseController.Instance.BuyProduct(1);
                break;
            case 3000:
                PurchaseController.Instance.BuyProduct(3);

                break;

            case 5000:
                PurchaseController.Instance.BuyProduct(4);

                break;

            case 10000:
                PurchaseController.Instance.BuyProduct(2);

                break;
        }
      
    }
}

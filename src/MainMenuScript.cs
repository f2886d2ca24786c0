/*
 * Drives the main menu scene. Start finds the dialogs and store panels by name and hides them,
 * counts launches to decide whether to show the rating prompt, and loads ads unless the remove-ads
 * flag is set. Update mirrors saved coin and item counts into the labels every frame. The
 * isMainMenuEnable flag works as a modal lock: handlers that open an overlay clear it, the
 * matching close handlers set it again, and the race, help, more-fun and remove-ads buttons do
 * nothing while it is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{

    GameObject helpScreen;
    GameObject ExitDialog; 
    bool isMainMenuEnable;
    GameObject RateUs;
    GameObject ModeSelect;

    public Text CoinText;
    public Text CoinText2;
    public Text CoinText3;

    public Text bombtxt;
    public Text freezetxt;
    public Text fireballtxt;
    public Text foodcanetxt;


    GameObject StorePanal;
    GameObject BuyGunPanal;
    GameObject BuyUtilityPanal;
    GameObject BuyCoinsPanal;


    // Use this for initialization
    void Start()
    {
       // timeScale survives scene loads, so it is reset to normal speed here in case the previous
       // scene left time stopped.
       Time.timeScale = 1;

        // GameObject.Find only returns active objects, so each reference is captured before its
        // object is deactivated; once hidden, it could no longer be found by name.
        helpScreen = GameObject.Find("HelpScreen");
        helpScreen.SetActive(false);
        ExitDialog = GameObject.Find("ExitDialog");
        RateUs = GameObject.Find("RateUs"); 
        ModeSelect = GameObject.Find("ModeSelect");

        StorePanal = GameObject.Find("StorePanal");
        StorePanal.SetActive(false);

        BuyGunPanal = GameObject.Find("BuyGunPanal");
        BuyUtilityPanal = GameObject.Find("BuyUtilityPanal");
        BuyCoinsPanal = GameObject.Find("BuyCoinsPanal");
        BuyGunPanal.SetActive(false);
        BuyUtilityPanal.SetActive(false);
        BuyCoinsPanal.SetActive(false);

        isMainMenuEnable = true;
        ExitDialog.SetActive(false);
        RateUs.SetActive(false);

        // Launch counter: each visit to this scene adds one, and the prompt shows when the new
        // count is a multiple of five. For example, a stored 4 becomes 5, and 5 % 5 == 0, so the
        // rating dialog opens and the menu stays locked until RateUsBtn, RateUsNo or SendEmail
        // reopens it.
        PlayerPrefs.SetInt("rateusdialog", PlayerPrefs.GetInt("rateusdialog", 0) + 1);

        if (PlayerPrefs.GetInt("rateusdialog", 0) % 5 == 0)
        { 
                RateUs.SetActive(true);
                isMainMenuEnable = false;
            } 

            GameManager.Instance.IsFirstTime = false;

         GameObject.Find("RestoreBtn").SetActive(false);

        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            AdsManager.Instance.LoadAdmobBanner();
            ConsoliAds.Instance.ShowInterstitial(0);
        }

    }


    void Update()
    {
        // Values are read from PlayerPrefs every frame, so coin or item changes written by
        // purchase callbacks appear without any notification.
        CoinText.text = PlayerPrefs.GetInt("coins").ToString();
        CoinText2.text = PlayerPrefs.GetInt("coins").ToString();
        CoinText3.text = PlayerPrefs.GetInt("coins").ToString();

        bombtxt.text = PlayerPrefs.GetInt("bomb").ToString();
        freezetxt.text = PlayerPrefs.GetInt("freeze").ToString();
        fireballtxt.text = PlayerPrefs.GetInt("fireball").ToString();
        foodcanetxt.text = PlayerPrefs.GetInt("foodcane").ToString();


        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the hardware back button arrives as KeyCode.Escape; GetKey stays true
            // while held, which only reopens the same dialog.
            if (Input.GetKey(KeyCode.Escape))
            {

                ExitDialog.SetActive(true);
                isMainMenuEnable = false;
            }
        }

        // Checked every frame so the banner is hidden as soon as the remove-ads flag becomes true,
        // including after a purchase made during the session.
        if (PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {  
            ConsoliAds.Instance.HideBanner();
        }
    }

    public void RaceBtnUp()
    {

        if (isMainMenuEnable)
        {
            isMainMenuEnable = false;
            Application.LoadLevel(2);
        }

    }

    public void SelectMode(int mode)
    {
        GameManager.Instance.selectedMode = mode;
    }

    public void HelpBtnUp()
    {
        if (isMainMenuEnable)
        {
            isMainMenuEnable = false;
            helpScreen.SetActive(true);

            if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
            {
                ConsoliAds.Instance.HideBanner();
            }
        }
    }

    public void MoreFun()
    {
        if (isMainMenuEnable)
        {
             Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
        }
    }
    public void HideHelpScreen()
    {
        isMainMenuEnable = true;
        helpScreen.SetActive(false);
    }

    public void HideModeScreen()
    {
        isMainMenuEnable = true;
        // The mode panel is not deactivated; it is tweened to local position (-8, 0, 0) through
        // animateDialog.
        animateDialog(ModeSelect, new Vector3(-8, 0, 0));
    }
    public void YesButtonUp()
    {
        Application.Quit();
    }

    public void NoButtonUp()
    {
        ExitDialog.SetActive(false);
        isMainMenuEnable = true;
    }

    public void HideUpdateScreen()
    {
        // Looked up by name at call time because it is not cached in Start, so the object must be
        // active for Find to return it.
        animateDialog(GameObject.Find("NewUpdate"), new Vector3(-8, 0, 0));
        isMainMenuEnable = true;
    }

    public void SendEmail()
    {

        isMainMenuEnable = true;
        RateUs.SetActive(false);


        string email = ConsoliAds.Instance.supportEmail;

        string appIdentifier = "Android";
        // The subject reads Feedback:, then the product name, then | V and the version, then |
        // Android. It is escaped and sent with an empty body through a mailto link opened by the
        // system mail handler.
        string subject = MyEscapeURL("Feedback:" + ConsoliAds.Instance.productName + " | V" + ConsoliAds.Instance.bundleVersion + " | " + appIdentifier);

        string body = MyEscapeURL(string.Empty);
        
        
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body); 
    }

    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");

    }


    public void RateUsBtn()
    { 
        isMainMenuEnable = true;
        RateUs.SetActive(false);

        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void RemoveAdsUp()
    {
        if (isMainMenuEnable)
        {
            // Index 6 addresses the plugin's billing product list, while PurchaseController's
            // callback matches PurchaseId[6] to set the remove-ads flag, so both lists must hold
            // this product at the same index.
            PurchaseController.Instance.BuyProduct(6);
        }

    }

    public void remove_ads()
    {
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
            ConsoliAds.Instance.HideBanner();
        }

    }

    private void animateDialog(GameObject gameObj, Vector3 points)
    {
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
    }

    public void RestoreBtnUp()
    { 
    }

    public void RateUsNo()
    { 
        RateUs.SetActive(false);
        isMainMenuEnable = true;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("Game is exit from MainMenu  scene****************************************************************");
    }

    public void StoreBtnClick()
    {
        StorePanal.SetActive(true);
        BuyGunPanal.SetActive(false);
        BuyUtilityPanal.SetActive(false);
        BuyCoinsPanal.SetActive(false);
    }

    public void StoreSlection(int x)
    {
        // 1 shows guns, 2 utilities and 3 coin packs, each hiding the other two; 4 closes
        // everything including the store; any other value changes nothing.
        switch (x)
        {
            case 1:
                BuyGunPanal.SetActive(true);
                BuyUtilityPanal.SetActive(false);
                BuyCoinsPanal.SetActive(false);
                break;

            case 2:
                BuyGunPanal.SetActive(false);
                BuyUtilityPanal.SetActive(true);
                BuyCoinsPanal.SetActive(false);
                break;

            case 3:
                BuyGunPanal.SetActive(false);
                BuyUtilityPanal.SetActive(false);
                BuyCoinsPanal.SetActive(true);
                break;
            case 4:
                BuyGunPanal.SetActive(false);
                BuyUtilityPanal.SetActive(false);
                BuyCoinsPanal.SetActive(false);
                StorePanal.SetActive(false);
                break;
        }
    }

    public void BackBtnToStorePanal()
    {
        BuyGunPanal.SetActive(false);
        BuyCoinsPanal.SetActive(false);
        BuyUtilityPanal.SetActive(false);
        StorePanal.SetActive(true);
    }

}

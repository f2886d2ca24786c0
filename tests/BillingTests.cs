/*
 * Drives the main menu through the GameTest helpers and checks that billing pays a product's
 * reward only once it is paid, and that restoring brings back the non-coin products. Also checks
 * the calls the ad services log as the player moves between screens.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class BillingTests : GameTest
{
    [Fact]
    public void PaidPurchaseGivesItsRewardAndTheUnpaidAnswerGivesNothing()
    {
        MainMenu();
        Assert.Contains("Billing: 10 products requested", Output);
        // With nothing marked paid, the coin pack purchase fails and no coins are added.
        Do("press StoreBtn", "press CoinsBtn", "press Coins1000Btn");
        Assert.Contains("Billing: purchase of commando_coins_1000 FAILED", Output);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Billing.SetPaidForTest("commando_coins_1000", true);
        Do("press Coins1000Btn");
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        Assert.Equal("1000", TextOf("CoinText3"));
        // Restoring does not add the 1000 coins a second time.
        PurchaseController.Instance.RestoreProduct();
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
    }

    // Each product's reward, bought, and for 5 to 9 restored.
    [Theory]
    [InlineData(0, "coins", 0)]
    [InlineData(1, "coins", 1000)]
    [InlineData(2, "coins", 10000)]
    [InlineData(3, "coins", 3000)]
    [InlineData(4, "coins", 5000)]
    [InlineData(5, "trackcounter", 13)]
    [InlineData(6, AppConstants.REMOVE_ADS, 1)]
    [InlineData(7, AppConstants.STORE_UNLOCK_GUN_1, 1)]
    [InlineData(8, AppConstants.STORE_UNLOCK_GUN_2, 1)]
    [InlineData(9, "trackcounterChp2", 25)]
    public void RewardForEachProduct(int product, string key, int value)
    {
        MainMenu();
        Billing.SetPaidForTest(Scenes.ProductIds[product], true);
        PurchaseController.Instance.BuyProduct(product);
        Assert.Equal(value, PlayerPrefs.GetInt(key));
        // Coin products 0 to 4 stop here; only 5 to 9 are restored.
        if (product < 5) return;
        MainMenu();
        // Prefs are cleared after the menu writes its defaults, so only the restore can write the
        // value back.
        PlayerPrefs.DeleteAll();
        PurchaseController.Instance.RestoreProduct();
        Assert.Equal(value, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void RemoveAdsStopsBannerAndInterstitials()
    {
        MainMenu();
        Do("press RemoveAdsBtn");
        Assert.False(PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS));
        Billing.SetPaidForTest(AppConstants.REMOVE_ADS, true);
        Do("press RemoveAdsBtn");
        Assert.True(PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS));
        Assert.Contains("AdMob: banner admob-banner-unit-id destroyed", Output);
        Do("press RaceBtn");
        Do("press BackBtn", "wait 0.1");
        // Only the log after the banner's removal is checked, so the earlier interstitials and the
        // first banner do not count.
        string after = Output.Substring(Output.IndexOf("destroyed"));
        Assert.DoesNotContain("interstitial", after);
        Assert.DoesNotContain("loaded at Top", after);

        PlayerPrefs.DeleteAll();
        // Both remove_ads entry points set the flag directly, without billing.
        Game.remove_ads();
        Assert.True(PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS));
        PlayerPrefs.DeleteAll();
        Part<MainMenuScript>("MainMenu").remove_ads();
        Assert.True(PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS));
    }

    [Fact]
    public void AdsShowOnEachScreenAndALevelHidesTheBanner()
    {
        MainMenu();
        Assert.Contains("AdMob: banner admob-banner-unit-id loaded at Top", Output);
        // The interstitial counter rises with each screen: 0 on the menu, 1 on chapter selection,
        // 2 on gun selection.
        Assert.Contains("ConsoliAds: interstitial 0", Output);
        Do("press RaceBtn", "wait 0.1");
        Assert.Contains("ConsoliAds: interstitial 1", Output);
        Do("press Chapter1Btn", "press Track1", "wait 0.1");
        Assert.Contains("ConsoliAds: interstitial 2", Output);
        Do("press PlayBtn", "wait 0.1");
        Assert.Contains("AdMob: banner admob-banner-unit-id destroyed", Output);
        AdsManager.Instance.initializeAds();
        Assert.Contains("MobileAds: initialized admob-app-id", Output);
    }
}

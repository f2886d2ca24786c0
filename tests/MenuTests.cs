/*
 * Loads the menu scenes through the GameTest helpers and checks their timing, the first-launch
 * defaults, screen changes and the coin store's prices. Evidence comes from
 * Application.loadedLevel, PlayerPrefs, shown objects and the captured log of opened links, ads
 * and sounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsTheLoadingScreenAfter12Seconds()
    {
        Load("Splash");
        // The splash holds for 12 seconds, then loads index 25, the loading scene.
        Do("wait 11.9");
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(25, Application.loadedLevel);
    }

    [Fact]
    public void LoadingWaitsForAcceptOnFirstLaunchThenShowsTipsAndStartsByItselfLater()
    {
        Load("Sample");
        string[] tips = Part<AssetsLoadingScript>("Loader").Instructions;
        // On first launch nothing happens for 5 seconds, until Accept.
        Do("wait 5");
        Assert.Equal("", TextOf("TipText"));
        Do("press AcceptBtn", "wait 1");
        Assert.Equal(tips[0], TextOf("TipText"));
        Do("wait 2");
        Assert.Equal(tips[1], TextOf("TipText"));
        // Three seconds after Accept the bar is about a fifth full. By 14 seconds the menu, index
        // 1, is loaded.
        Assert.InRange(Part<Image>("FillBar").fillAmount, 0.19f, 0.21f);
        Do("wait 11");
        Assert.Equal(1, Application.loadedLevel);

        // A second launch needs no Accept and reaches the menu on its own.
        Load("Sample");
        Do("wait 14");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PrivacyButtonOpensTheSetLinkOrTheBuiltInOne()
    {
        Load("Sample");
        // With the link left empty the built-in policy page opens; once a link is set, that link
        // opens.
        Do("wait 0.1", "press PrivacyBtn");
        Assert.Contains("OpenURL: http://www.studio.example/privacy-policy/", Output);
        Load("Sample");
        Part<PrivacyScript>("Loader").PrivacyPolicyLink = "http://policy.example/";
        Do("wait 0.1", "press PrivacyBtn");
        Assert.Contains("OpenURL: http://policy.example/", Output);
    }

    [Fact]
    public void InfoScreenShowsItsLabelsAndOpensTheSite()
    {
        Load("Sample");
        Do("wait 0.1");
        // The info screen draws two labels starting with iTween, plus a button labelled with the
        // site address.
        Assert.Equal(2, UnityPlayer.LastGui.Count(l => l.StartsWith("label: iTween")));
        Do("press http://itween.pixelplacement.com");
        Assert.Contains("OpenURL: http://itween.pixelplacement.com", Output);
    }

    [Fact]
    public void FirstLaunchDefaultsAreWrittenOnce()
    {
        MainMenu();
        // Defaults: no coins, five of each power-up, both guns locked, trackcounter 1 and
        // trackcounterChp2 12.
        Assert.Equal(new[] { 0, 5, 5, 5, 5, 0, 0, 1, 12 }, new[] { "coins", "bomb", "freeze", "fireball", "foodcane",
            AppConstants.STORE_UNLOCK_GUN_1, AppConstants.STORE_UNLOCK_GUN_2, "trackcounter", "trackcounterChp2" }.Select(Pref));
        PlayerPrefs.SetInt("coins", 300);
        // A second visit keeps the stored 300 coins and shows them.
        MainMenu();
        Assert.Equal(300, Pref("coins"));
        Assert.Equal("300", TextOf("CoinText"));
    }

    [Fact]
    public void MainMenuShowsCountsOpensHelpSetsTheModeAndSlidesScreensAway()
    {
        MainMenu();
        Assert.Equal("0", TextOf("CoinText"));
        Assert.Equal("5", Part<MainMenuScript>("MainMenu").bombtxt.text);
        Do("press HelpBtn");
        Assert.True(Shown("HelpScreen"));
        // While help is open, the race button leaves the scene at index 1.
        Do("press RaceBtn");
        Assert.Equal(1, Application.loadedLevel);
        Do("press HelpCloseBtn");
        Assert.False(Shown("HelpScreen"));
        Do("press Mode1Btn");
        Assert.Equal(1, Game.selectedMode);
        // Closed screens slide left to x = −8 within a second.
        Do("press ModeCloseBtn", "press UpdateCloseBtn", "wait 1");
        Assert.Equal(-8, Obj("ModeSelect").transform.localPosition.x, 3);
        Assert.Equal(-8, Obj("NewUpdate").transform.localPosition.x, 3);
        Do("press RaceBtn");
        // With the screens closed, the race button loads chapter selection, index 2.
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void RateUsPromptComesEveryFifthVisit()
    {
        // The rate prompt stays hidden for four visits and shows on the fifth.
        Visit(4);
        Assert.False(Shown("RateUs"));
        Visit(1);
        Do("press RateBtn");
        Assert.Contains("OpenURL: market://details?id=com.studioexample.zombiecommando", Output);
        // Rating stores RatingDate and closes the prompt.
        Assert.True(PlayerPrefs.HasKey("RatingDate"));
        Assert.False(Shown("RateUs"));
        Visit(5);
        Do("press FeedbackBtn");
        // Feedback opens a mail link.
        Assert.Contains("OpenURL: mailto:support@studio.example?subject=Feedback%3AZombie%20Commando%20%7C%20V1.0%20%7C%20Android&body=", Output);
        Visit(5);
        Do("press RateNoBtn");
        Assert.False(Shown("RateUs"));
    }

    /// <summary>
    /// Each call reloads the main menu and counts as one visit.
    /// </summary>
    static void Visit(int times)
    {
        for (int visit = 1; visit <= times; visit++) MainMenu();
    }

    [Fact]
    public void BackKeyOpensTheExitDialog()
    {
        MainMenu();
        // The back key opens the exit dialog; No closes it and Yes requests quit.
        Do("key Escape");
        Assert.True(Shown("ExitDialog"));
        Do("press NoBtn");
        Assert.False(Shown("ExitDialog"));
        Do("key Escape", "press YesBtn");
        Assert.True(UnityPlayer.QuitRequested);
        Assert.False(Program.Execute("show"));
    }

    [Fact]
    public void StorePanelsSwitch()
    {
        MainMenu();
        Do("press StoreBtn");
        Assert.True(Shown("StorePanal"));
        Do("press GunsBtn");
        Assert.True(Shown("BuyGunPanal"));
        Do("press UtilityBtn");
        // Opening one buy panel hides the other.
        Assert.False(Shown("BuyGunPanal"));
        Assert.True(Shown("BuyUtilityPanal"));
        Do("press CoinsBtn");
        Assert.True(Shown("BuyCoinsPanal"));
        Do("press CoinsBackBtn");
        Assert.False(Shown("BuyCoinsPanal"));
        Do("press StoreCloseBtn");
        Assert.False(Shown("StorePanal"));
    }

    [Fact]
    public void ATapRightAfterALoadComesAfterTheScenesStarts()
    {
        Load("MainMenu");
        Do("press StoreBtn");
        Assert.True(Shown("StorePanal"));
    }

    [Fact]
    public void CoinStoreSellsGunsAndPowerUpsAndSendsCoinPacksToBilling()
    {
        MainMenu();
        PlayerPrefs.SetInt("coins", 3500);
        Do("press StoreBtn", "press GunsBtn", "press BuyGun1Btn");
        // Gun 1 costs 1000, so 3500 coins leave 2500. Gun 2's 2000 and the bombs' 500 then leave 0
        // and raise bombs from 5 to 10.
        Assert.Equal(2500, Pref("coins"));
        Assert.True(PlayerPrefsX.GetBool(AppConstants.STORE_UNLOCK_GUN_1));
        Assert.True(Shown("PurchasedPanal"));
        Do("press PurchasedOkBtn", "press BuyGun1Btn");
        // Once the gun is bought, its button no longer takes taps.
        Assert.Contains("BuyGun1Btn can't be tapped", Output);
        Do("press BuyGun2Btn", "press PurchasedOkBtn", "press GunsBackBtn", "press UtilityBtn", "press BuyBombsBtn");
        Assert.Equal(0, Pref("coins"));
        Assert.True(PlayerPrefsX.GetBool(AppConstants.STORE_UNLOCK_GUN_2));
        Assert.Equal("10", TextOf("BombText"));
        Do("press PurchasedOkBtn", "press BuyFreezeBtn");
        // With no coins left, the freeze purchase opens the insufficient-cash panel.
        Assert.True(Shown("InsufficentCashPanal"));
        Do("press CashOkBtn");
        Assert.False(Shown("InsufficentCashPanal"));
        Do("press UtilityBackBtn", "press CoinsBtn", "press Coins5000Btn");
        // Coin packs go to billing, which fails while the pack is unpaid.
        Assert.Contains("Billing: purchase of commando_coins_5000 FAILED", Output);
        MainMenu();
        PlayerPrefs.SetInt("coins", 3000);
        // Guns already owned are not charged again, so the 3000 coins stay.
        Do("press StoreBtn", "press GunsBtn", "press BuyGun1Btn", "press BuyGun2Btn");
        Assert.Equal(3000, Pref("coins"));
    }

    // The price checks: the exact price buys five more; one coin short opens the insufficient-cash panel.
    [Theory]
    [InlineData("BuyGun1Btn", 1000, AppConstants.STORE_UNLOCK_GUN_1)]
    [InlineData("BuyGun2Btn", 2000, AppConstants.STORE_UNLOCK_GUN_2)]
    [InlineData("BuyBombsBtn", 500, "bomb")]
    [InlineData("BuyFreezeBtn", 700, "freeze")]
    [InlineData("BuyFireBallBtn", 900, "fireball")]
    [InlineData("BuyFoodCaneBtn", 1100, "foodcane")]
    public void StorePriceChecks(string button, int price, string key)
    {
        MainMenu();
        Do("press StoreBtn", button.StartsWith("BuyGun") ? "press GunsBtn" : "press UtilityBtn");
        PlayerPrefs.SetInt("coins", price - 1);
        Do("press " + button);
        Assert.True(Shown("InsufficentCashPanal"));
        Assert.False(Shown("PurchasedPanal"));
        Assert.Equal(price - 1, Pref("coins"));
        Do("press CashOkBtn");
        int before = Pref(key);
        PlayerPrefs.SetInt("coins", price);
        Do("press " + button);
        Assert.True(Shown("PurchasedPanal"));
        Assert.Equal(0, Pref("coins"));
        // A gun sets its flag to 1; a power-up adds 5 to its count.
        Assert.Equal(button.StartsWith("BuyGun") ? 1 : before + 5, Pref(key));
    }

    [Fact]
    public void BackgroundMusicSurvivesLoadsAndASecondCopyGoes()
    {
        MainMenu();
        Do("press RaceBtn");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Shown("BgSound"));
        Do("press BackBtn", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        // Only one BgSound remains after returning to the menu.
        Assert.Single(UnityPlayer.Objects, g => g.name == "BgSound");
    }

    [Fact]
    public void DailyReminderIsCancelledAndScheduledAgain()
    {
        // A stale pending reminder with id 1 is replaced by one of the scene's reminder texts.
        LocalNotification.Pending[1] = "old";
        MainMenu();
        Assert.Contains("Notification 1 cancelled", Output);
        Assert.Contains(LocalNotification.Pending[1], Part<NotificationScript>("Notifications").Notifications);
    }

    [Fact]
    public void GameSceneLoadsTheSelectionAfterAFifthOfASecond()
    {
        Load("GameScene");
        Do("wait 0.1");
        // GameScene is still loaded at 0.1 seconds and has moved to chapter selection by 0.3.
        Assert.Equal(26, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ZoomInOutModifierScalesBackAndForth()
    {
        GameObject pin = new GameObject("Pin");
        // The scale reaches 40 after half a second, 1 after another half, and 40 again after that.
        Game.ZoomInOutModifier(pin, 0.5f, 40, 1, 40);
        Do("wait 0.5");
        Assert.Equal(40, pin.transform.localScale.x, 3);
        Do("wait 0.5");
        Assert.Equal(1, pin.transform.localScale.x, 3);
        Do("wait 0.5");
        Assert.Equal(40, pin.transform.localScale.z, 3);
    }
}

// Stand-in for the ConsoliAds ad-mediation plugin: shows no ads, prints what it would do. Its
// settings are filled by the start.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public AdIDList adIDList = new AdIDList();
    public string supportEmail = "", productName = "", bundleVersion = "";
    public string rateUsLink = "", moreFunLink = "";

    public void ShowInterstitial(int sceneIndex) { UnityPlayer.Print("ConsoliAds: interstitial " + sceneIndex); }
    public void HideBanner() { UnityPlayer.Print("ConsoliAds: banner hidden"); }
    public string RateUsURL() { return rateUsLink; }
    public string MoreFunURL() { return moreFunLink; }
}

public class AdIDList
{
    public string gpAdmobAppID = "", gpAdmobBannerAdUnitID = "", ttAdmobBannerAdUnitID = "";
}

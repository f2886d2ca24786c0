// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): loads no ads, prints what it
// would do.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { UnityPlayer.Print("MobileAds: initialized " + appId); }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        /// <summary>
        /// Loads and shows nothing and only prints, whereas the real BannerView asks the ad network
        /// for a banner and displays it.
        /// </summary>
        public void LoadAd(AdRequest request) { UnityPlayer.Print("AdMob: banner " + adUnitId + " loaded at " + position); }
        public void Destroy() { UnityPlayer.Print("AdMob: banner " + adUnitId + " destroyed"); }
    }
}

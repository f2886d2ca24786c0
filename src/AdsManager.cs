using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{

    public AdsManager()
    {
    }
    BannerView bannerView;
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();

                if (_instance && _instance.gameObject)
                {
                    DontDestroyOnLoad(_instance.gameObject);

                }
            }

            return _instance;
        }
    }

    private static AdsManager _instance;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void initializeAds()
    {


#if UNITY_ANDROID
        MobileAds.Initialize(ConsoliAds.Instance.adIDList.gpAdmobAppID);
#endif


    }

    public void HideAdmobBanner()
    {

        bannerView.Destroy();

    }

    public void LoadAdmobBanner()
    {

#if UNITY_ANDROID
        bannerView = new BannerView(ConsoliAds.Instance.adIDList.gpAdmobBannerAdUnitID, AdSize.SmartBanner, AdPosition.Top);
#elif UNITY_IPHONE
        bannerView = new BannerView(ConsoliAds.Instance.adIDList.ttAdmobBannerAdUnitID, AdSize.SmartBanner, AdPosition.Top);
#endif
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }



}

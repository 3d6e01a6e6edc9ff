/*
 * Persistent ad controller that initializes the SDK on Awake, then asks the SDK whether ads are
 * enabled and shows a banner when they are. Buttons forward to the interstitial and rewarded video
 * calls, whose callbacks only log. A second Init can be started from a button, but it skips the
 * follow-up ad check.
 */
using com.apptutti.sdk;
using UnityEngine;

public class ADManager2 : MonoBehaviour
{
    private bool initialized;
    private bool adsEnabled;
    private UserInfo userInfo;
    private string productId;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        ApptuttiSDK.GetInstance().Init(new IInitListener((userInfo) =>
        {
            this.userInfo = userInfo;
            initialized = true;
            AfterInitialized();
        }, (message =>
        {
            Debug.Log(message);
        })));
    }

    /// <summary>
    /// Runs only from the Awake init callback, so adsEnabled keeps its default false until the SDK
    /// has answered.
    /// </summary>
    private void AfterInitialized()
    {
        adsEnabled = ApptuttiSDK.GetInstance().IsAdsEnabled();
        HandleAds();
    }


    public void InitializeButton()
    {
        Debug.Log("InitializeButton");
        ApptuttiSDK.GetInstance().Init(new IInitListener((userInfo) =>
        {
            this.userInfo = userInfo;
            initialized = true;
        }, (message =>
        {
            Debug.Log(message);
        })));
    }

    /// <summary>
    /// When the SDK does not handle exit, this only logs and the application keeps running.
    /// </summary>
    public void ExitButton()
    {
        Debug.Log("ExitButton");
        if (ApptuttiSDK.GetInstance().ShouldUseSDKExit())
        {
            ApptuttiSDK.GetInstance().Exit();
        }
        else
        {
            Debug.Log("Game exit");
        }
    }

    public void HandleAds()
    {
        if (adsEnabled)
        {
            BannerAd();
        }
        else
        {
            Debug.Log("Ads is not enabled");
        }
    }

    public void BannerAd()
    {
        ApptuttiSDK.GetInstance().BannerAd();
        Debug.Log("BannerAd");
    }

    public void InterstitialAd()
    {
        ApptuttiSDK.GetInstance().InterstitialAd();
        Debug.Log("InterstitialAd");
    }

    public void VideoAd()
    {
        ApptuttiSDK.GetInstance().RewardedVideoAd(new IAdsListener(() =>
        {
            Debug.Log("onAdsLoad");
        }, () =>
        {
            Debug.Log("AdsLoaded");
        }));
    }
}

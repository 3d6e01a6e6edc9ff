/*
 * Persistent object that starts the ad SDK once on Awake and forwards button presses to its
 * banner, interstitial and rewarded video calls. A finished rewarded video finds the object named
 * GameManager and calls Revive on it. The exit button uses the SDK's exit when the SDK asks for
 * that, and otherwise quits the application.
 */
using com.apptutti.sdk;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ADManager : MonoBehaviour
{
    private bool initialized;
    private bool adsEnabled;
    private UserInfo userInfo;

    void Awake()
    {
        adsEnabled = true;

        DontDestroyOnLoad(gameObject);
        // The first callback stores the user info, marks the SDK as initialized and reports the ad
        // state, while failure messages only go to the log.
        ApptuttiSDK.GetInstance().Init(new IInitListener((userInfo) =>
        {
            this.userInfo = userInfo;
            initialized = true;
            HandleAds();
        },Debug.Log));

        adsEnabled = true;
    }

    public void BannerAd()
    {
        ApptuttiSDK.GetInstance().BannerAd();
        Debug.Log("BannerAd");
    }

    public void InterstitialAd()
    {
        ApptuttiSDK.GetInstance().InterstitialAd();
    }

    public void VideoAd()
    {
        ApptuttiSDK.GetInstance().RewardedVideoAd(new IAdsListener(() =>
        {
            Debug.Log("onAdsLoad");
        }, () =>
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().Revive();
        }));
    }

    public void ExitButton()
    {
        if (ApptuttiSDK.GetInstance().ShouldUseSDKExit())
        {
            ApptuttiSDK.GetInstance().Exit();
        }
        else
        {
            Debug.Log("Game exit");
            Application.Quit();
        }
    }

    public void HandleAds()
    {
        if (adsEnabled)
        {
            Debug.Log("Ads is enabled");
        }
        else
        {
            Debug.Log("Ads is not enabled");
        }
    }
}

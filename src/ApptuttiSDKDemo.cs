/*
 * Demo screen that initializes the SDK, settles earlier purchases, shows ads and sells products
 * while keeping a gold balance saved under the PlayerPrefs key Golds. Once Init succeeds,
 * AfterInitialized reads the ad flag, queries the player's inventory, consumes each item found and
 * sets up ads. Every purchase runs Pay and then ConsumePurchase, and goods are delivered only from
 * the consume callback. The product id for Buy comes from an input field, and the back key follows
 * the same logic as the exit button.
 */
using System;
using com.apptutti.sdk;
using UnityEngine;
using UnityEngine.UI;

public class ApptuttiSDKDemo : MonoBehaviour
{
    private bool initialized;
    private bool adsEnabled;
    private UserInfo userInfo;

    private string productId;

    public InputField productIdField;
    public Button bannerAdButton;
    public Button interstitialAdButton;
    public Button videoAdButton;
    public Button moreGameButton;

    public int goldNum;
    public Text goldText;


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

        // onEndEdit fires when editing finishes, so productId changes only once the player leaves
        // the field or submits it.
        productIdField.onEndEdit.AddListener(delegate
        {
            ProductIdEndEdit(productIdField.text);
        });
    }

    void Start()
    {
        // GetInt returns 0 when Golds was never saved, so a first run starts with zero gold.
        goldNum = PlayerPrefs.GetInt("Golds");
        goldText.text = "Golds: " + goldNum;
    }

    private void AfterInitialized()
    {
        adsEnabled = ApptuttiSDK.GetInstance().IsAdsEnabled();

        // Each returned purchase is consumed before anything is granted: 100golds adds 100 gold,
        // and any other product is only logged.
        ApptuttiSDK.GetInstance().QueryInventory(userInfo.userId, new IQueryListener((purchaseInfos) =>
        {
            foreach (PurchaseInfo purchaseInfo in purchaseInfos)
            {
                ApptuttiSDK.GetInstance().ConsumePurchase(purchaseInfo, new IConsumeListener(() =>
                {
                    // purchaseInfo is the foreach variable, which C# 5 and later captures per
                    // iteration, so each consume callback sees its own purchase.
                    if (purchaseInfo.productId.Equals("100golds"))
                    {
                        IncreaseGolds(100, "query");
                        Debug.Log("[AfterQuery] Consume success, deliver one gold to player!");
                    }
                    else
                    {
                        Debug.Log("[AfterQuery] Consume success, deliver " + purchaseInfo.productId + " to player!");
                    }
                }, (message =>
                {
                    Debug.Log(message);
                })));
            }
        }, message =>
        {
            Debug.Log(message);
        }));

        // HandleAds runs once the query has been started, not once it finishes, because the query
        // reports back only through its callbacks.
        HandleAds();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Handle Android back button event
            Debug.Log("Escape key was pressed.");
            if (ApptuttiSDK.GetInstance().ShouldUseSDKExit())
            {
                ApptuttiSDK.GetInstance().Exit();
            }
            else
            {
                Debug.Log("Game exit");
            }
        }
    }

    public void BuyOneGold()
    {
        Debug.Log("BuyOneGold");
        // This reads userInfo.userId, so Init must have succeeded first; before that userInfo is
        // null and the read throws.
        ApptuttiSDK.GetInstance().Pay("100golds", userInfo.userId, new IPayListener((payResult =>
        {
            Debug.Log("onPaid");
            // Consumes by the product id and cpOrderId from the pay result. Gold is added only in
            // the consume success callback, so a failed consume grants nothing.
            ApptuttiSDK.GetInstance().ConsumePurchase(payResult.productId, payResult.cpOrderId,
                new IConsumeListener(() =>
                {
                    Debug.Log("onConsumed");
                    IncreaseGolds(100, "paid");
                    Debug.Log("Consume success, deliver one hundred gold to player!");
                }, (message) =>
                {
                    Debug.Log("Failed to consume => " + message);
                }));
        }), (message =>
        {
            Debug.Log(message);
        })));
    }

    public void Buy()
    {
        Debug.Log("Buy");
        // Same Pay-then-consume flow as BuyOneGold, but for the typed product id, and delivery is
        // only logged.
        ApptuttiSDK.GetInstance().Pay(productId, userInfo.userId, new IPayListener((payResult =>
        {
            Debug.Log("onPaid");
            ApptuttiSDK.GetInstance().ConsumePurchase(payResult.productId, payResult.cpOrderId,
                new IConsumeListener(() =>
                {
                    Debug.Log("onConsumed");
                    Debug.Log("Consume success, deliver " + productId + " to player!");
                }, (message) =>
                {
                    Debug.Log("Failed to consume => " + message);
                }));
        }), (message =>
        {
            Debug.Log(message);
        })));
    }

    public void InitializeButton()
    {
        Debug.Log("InitializeButton");
        // Stores user info again but does not call AfterInitialized, so no inventory query or ad
        // setup follows.
        ApptuttiSDK.GetInstance().Init(new IInitListener((userInfo) =>
        {
            this.userInfo = userInfo;
            initialized = true;
        }, (message =>
        {
            Debug.Log(message);
        })));
    }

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
            ApptuttiSDK.GetInstance().BannerAd();
        }
        else
        {
            Debug.Log("Ads is not enabled");
            // With ads off, the interstitial and video buttons are hidden, while the banner and
            // more-game buttons stay visible.
            interstitialAdButton.gameObject.SetActive(false);
            videoAdButton.gameObject.SetActive(false);
        }
    }

    public void BannerAd()
    {
        ApptuttiSDK.GetInstance().BannerAd();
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
            IncreaseGolds(10, "video complete");
        }));
    }

    public void ShowMoreGame()
    {
        ApptuttiSDK.GetInstance().MoreGame();
    }

    private void IncreaseGolds(int num, string reason)
    {
        // Example: with 40 gold, a video reward makes 50 and the label reads "Golds: 50, Reason:
        // video complete"; the value is saved right away.
        goldNum += num;
        goldText.text = "Golds: " + goldNum + ", Reason: " + reason;
        PlayerPrefs.SetInt("Golds", goldNum);
    }

    public void ProductIdEndEdit(string productId)
    {
        Debug.Log("productId update to " + productId);
        this.productId = productId;
    }
}

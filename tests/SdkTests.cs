/*
 * Checks the ad and purchase scenes against the SDK singleton. Its paid, adsEnabled, sdkExit and
 * owned fields and the Java failure message are set per test after Play.Launch resets them. Scene
 * 0 holds the kept ad manager, and scene 2 holds ADManager2 with golds, purchases and ad buttons.
 * Results are read from Engine.log and Engine.quit.
 */
using com.apptutti.sdk;
using UnityEngine;
using Xunit;
using static Play;

public class SdkTests
{
    [Fact]
    public void TheKeptADManagerShowsAdsAndQuitsWithoutAnSDKExit()
    {
        Launch();
        Assert.True(Logged("Ads is enabled"));
        Do("press Banner", "press Interstitial");
        Assert.True(Logged("[SDK] banner ad") && Logged("BannerAd") && Logged("[SDK] interstitial ad"));
        // Without sdkExit, the game logs its own exit and quits.
        Do("press Exit");
        Assert.True(Logged("Game exit") && Engine.quit);
    }

    [Fact]
    public void AnSDKThatAsksForItsOwnExitGetsIt()
    {
        Launch();
        ApptuttiSDK.GetInstance().sdkExit = true;
        Do("press Exit");
        Assert.True(Logged("[SDK] exit") && Engine.quit);
        Assert.False(Logged("Game exit"));
    }

    [Fact]
    public void ADManager2ShowsTheBannerAfterInitAndOnlyLogsItsExit()
    {
        Launch(2);
        Assert.True(Logged("BannerAd"));
        // ADManager2's Exit only logs "Game exit", so Engine.quit stays false.
        Do("press AD2Initialize", "press AD2Interstitial", "press AD2Video", "press AD2Exit");
        Assert.True(Logged("InitializeButton") && Logged("InterstitialAd") && Logged("AdsLoaded") && Logged("Game exit"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void UnpaidPurchasesDeliverNothingAndTheVideoPaysTenGolds()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Golds", 50);
        Launch(2, fresh: false);
        Assert.Equal("Golds: 50", Label("Golds"));
        // The first Buy has no product id, hence the empty name in its refusal. Every purchase is
        // refused while paid is false.
        Do("press Buy", "press Buy100", "type ProductId gems", "press Buy");
        Assert.True(Logged("Payment for  refused: not paid") && Logged("Payment for 100golds refused: not paid") && Logged("Payment for gems refused: not paid"));
        // The video adds 10 golds, 50 to 60, and saves them, as the relaunch shows.
        Do("press Video");
        Assert.Equal(("Golds: 60, Reason: video complete", 60), (Label("Golds"), PlayerPrefs.GetInt("Golds")));
        Do("press MoreGames", "key Escape", "press Exit", "press Initialize");
        Assert.True(Logged("[SDK] more games") && Logged("Escape key was pressed.") && Logged("InitializeButton"));
        Assert.False(Engine.quit);
        Launch(2, fresh: false);
        Assert.Equal("Golds: 60", Label("Golds"));
    }

    [Fact]
    public void PaidAndOwnedPurchasesAreConsumedThenDelivered()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Golds", 50);
        // Play.Launch would clear owned, so Engine.Launch is used. The purchase is consumed at
        // launch, adding 100: 50 to 150.
        ApptuttiSDK.GetInstance().owned.Add(new PurchaseInfo { productId = "100golds", cpOrderId = "earlier" });
        Engine.Launch(2); // the owned purchase stays for this launch
        Assert.Equal("Golds: 150, Reason: query", Label("Golds"));
        Assert.Empty(ApptuttiSDK.GetInstance().owned);

        ApptuttiSDK.GetInstance().paid = true;
        // Once paid, Buy100 is consumed and delivered, 150 to 250; gems leaves golds alone.
        Do("press Buy100");
        Assert.True(Logged("onConsumed"));
        Assert.Equal(250, PlayerPrefs.GetInt("Golds"));
        Do("type ProductId gems", "press Buy");
        Assert.True(Logged("Consume success, deliver gems to player!"));
        Assert.Equal(250, PlayerPrefs.GetInt("Golds"));
    }

    [Fact]
    public void WithAdsOffTheInterstitialAndVideoButtonsHide()
    {
        Launch(2);
        // Play.Launch sets adsEnabled back to true, so the flag is set afterwards and the scene
        // relaunched directly.
        ApptuttiSDK.GetInstance().adsEnabled = false;
        Engine.Launch(2);
        Assert.True(Logged("Ads is not enabled") && Visible("Banner"));
        Assert.False(Visible("Interstitial") || Visible("Video") || Logged("BannerAd"));
    }

    [Fact]
    public void TheExtraBridgeReachesJavaAndTheListenerAnswers()
    {
        Launch();
        ApptuttiExtra.Extra_Method_One();
        Assert.True(Logged("Java com.apptutti.sdk.extra.ExtraAT.ext_method_one(com.unity3d.player.UnityPlayer.currentActivity)"));
        string answer = null;
        var listener = new ExtraListener(() => answer = "success", message => answer = message);
        ApptuttiExtra.Extra_Method_Two("key", listener);
        Assert.Equal("success", answer);
        // A non-null failure answers through the failure callback with that message. Invoke with
        // "onSuccess" reaches the success callback directly.
        AndroidJavaClass.failure = "refused";
        ApptuttiExtra.Extra_Method_Two("key", listener);
        Assert.Equal("refused", answer);
        listener.Invoke("onSuccess", new object[0]);
        Assert.Equal("success", answer);
    }
}

// Stand-in for the Apptutti ad and billing SDK, which runs only on Android: sign-in just succeeds (its
// answer arrives on the next frame, as the SDK's callbacks do), ads play by logging and calling back, and
// billing answers unpaid. Only a test's own call sets a paid state, an owned purchase, ads off or the
// SDK's own exit (internal members, which the start never touches).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.apptutti.sdk
{
    public class UserInfo { public string userId; }

    public class PurchaseInfo { public string productId, cpOrderId; }

    public class PayResult { public string productId, cpOrderId; }

    public class IInitListener
    {
        internal readonly Action<UserInfo> onSuccess;
        internal readonly Action<string> onFailure;
        public IInitListener(Action<UserInfo> onSuccess, Action<string> onFailure) { this.onSuccess = onSuccess; this.onFailure = onFailure; }
    }

    public class IPayListener
    {
        internal readonly Action<PayResult> onSuccess;
        internal readonly Action<string> onFailure;
        public IPayListener(Action<PayResult> onSuccess, Action<string> onFailure) { this.onSuccess = onSuccess; this.onFailure = onFailure; }
    }

    public class IConsumeListener
    {
        internal readonly Action onSuccess;
        internal readonly Action<string> onFailure;
        public IConsumeListener(Action onSuccess, Action<string> onFailure) { this.onSuccess = onSuccess; this.onFailure = onFailure; }
    }

    public class IQueryListener
    {
        internal readonly Action<List<PurchaseInfo>> onSuccess;
        internal readonly Action<string> onFailure;
        public IQueryListener(Action<List<PurchaseInfo>> onSuccess, Action<string> onFailure) { this.onSuccess = onSuccess; this.onFailure = onFailure; }
    }

    public class IAdsListener
    {
        internal readonly Action onLoad, onComplete;
        public IAdsListener(Action onLoad, Action onComplete) { this.onLoad = onLoad; this.onComplete = onComplete; }
    }

    public class ApptuttiSDK
    {
        static ApptuttiSDK instance;
        internal bool paid, adsEnabled = true, sdkExit;
        internal readonly List<PurchaseInfo> owned = new List<PurchaseInfo>(); // paid for and not consumed
        int orders;

        public static ApptuttiSDK GetInstance() => instance ??= new ApptuttiSDK();

        public void Init(IInitListener listener) =>
            Engine.later.Add(() => listener.onSuccess(new UserInfo { userId = "local-player" }));

        public bool IsAdsEnabled() => adsEnabled;

        public void Pay(string productId, string userId, IPayListener listener)
        {
            if (!paid)
            {
                listener.onFailure("Payment for " + productId + " refused: not paid");
                return;
            }
            var purchase = new PurchaseInfo { productId = productId, cpOrderId = "order" + ++orders };
            owned.Add(purchase);
            listener.onSuccess(new PayResult { productId = productId, cpOrderId = purchase.cpOrderId });
        }

        public void QueryInventory(string userId, IQueryListener listener) => listener.onSuccess(owned.ToList());

        public void ConsumePurchase(PurchaseInfo purchaseInfo, IConsumeListener listener) =>
            ConsumePurchase(purchaseInfo.productId, purchaseInfo.cpOrderId, listener);

        public void ConsumePurchase(string productId, string cpOrderId, IConsumeListener listener)
        {
            var purchase = owned.FirstOrDefault(p => p.productId == productId && p.cpOrderId == cpOrderId);
            if (purchase == null)
            {
                listener.onFailure("No purchase of " + productId + " to consume");
                return;
            }
            owned.Remove(purchase);
            listener.onSuccess();
        }

        public void BannerAd() => Debug.Log("[SDK] banner ad");
        public void InterstitialAd() => Debug.Log("[SDK] interstitial ad");
        public void MoreGame() => Debug.Log("[SDK] more games");

        public void RewardedVideoAd(IAdsListener listener)
        {
            Debug.Log("[SDK] rewarded video");
            listener.onLoad();
            listener.onComplete();
        }

        public bool ShouldUseSDKExit() => sdkExit;

        public void Exit()
        {
            Debug.Log("[SDK] exit");
            Application.Quit();
        }
    }
}

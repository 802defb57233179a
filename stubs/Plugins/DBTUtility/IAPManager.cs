// Stand-in for the DBTUtility billing SDK. It answers unpaid: a purchase fails and a result notice
// fails. Nothing here raises the success events.
using System;
using UnityEngine;

namespace DBTUtility
{
#pragma warning disable CS0067 // the success events: nothing here raises them
    public class IAPManager
    {
        public static IAPManager Instance { get; private set; } = new IAPManager();
        static IAPManager() => Host.Resetting += () => Instance = new IAPManager();

        public event Action<string, string> OnPurchaseSucceedCall;
        public event Action<string, string> OnPurchaseFailedCall;
        public event Action NotifyResultSucceed;
        public event Action<string, string, string> NotifyResultFailed;

        public void BuyProduct(string productId, string productName, string productDesc, string extra, float price)
        {
            SdkLog.Print(nameof(IAPManager), nameof(BuyProduct), productId, productName, productDesc, extra, price);
            OnPurchaseFailedCall?.Invoke("unpaid", productId);
        }

        public void NotifyProductResult(string orderNo, string productId, string extra)
        {
            SdkLog.Print(nameof(IAPManager), nameof(NotifyProductResult), orderNo, productId, extra);
            NotifyResultFailed?.Invoke("-1", "unpaid", "no paid order " + orderNo);
        }
    }
}

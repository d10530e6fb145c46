// Stand-in for the outside mobile SDKs (ad network, app store, analytics, rate-us dialog): it logs
// what it would show and answers on a later frame, as the SDKs do. Videos and interstitials are
// ready and videos finish unless a test says otherwise; a purchase answers unpaid, its callback
// runs only when a test's own call pays it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MobileManager
{
    internal static bool VideoReady;
    internal static bool VideoFinishes;
    internal static bool InterstitialReady;
    internal static bool NoAdsSet;
    internal static readonly List<KeyValuePair<string, Action<string>>> Purchases = new List<KeyValuePair<string, Action<string>>>();

    static MobileManager()
    {
        Reset();
    }

    /// <summary>
    /// Back to a new session's answers, for tests.
    /// </summary>
    internal static void Reset()
    {
        VideoReady = VideoFinishes = InterstitialReady = true;
        NoAdsSet = false;
        Purchases.Clear();
    }

    /// <summary>
    /// The store reports the purchase of productId as paid; only tests call this.
    /// </summary>
    internal static void Pay(string productId)
    {
        foreach (KeyValuePair<string, Action<string>> purchase in Purchases.ToArray())
        {
            if (purchase.Key == productId)
            {
                Purchases.Remove(purchase);
                purchase.Value(productId);
            }
        }
    }

    public static void VideoAdsIsReady(string id, Action<bool> callback)
    {
        bool ready = VideoReady;
        EngineLoop.NextFrame(() => callback(ready));
    }

    public static void ShowVideo(string id, Action<bool> callback)
    {
        bool finish = VideoReady && VideoFinishes;
        Debug.Log("[MobileManager] video " + id + (finish ? " watched" : " not watched"));
        EngineLoop.NextFrame(() => callback(finish));
    }

    public static void InterstitialIsReady(Action<bool> callback)
    {
        bool ready = InterstitialReady;
        EngineLoop.NextFrame(() => callback(ready));
    }

    public static void ShowInterstitial(bool noAds)
    {
        if (noAds || NoAdsSet)
        {
            return;
        }
        Debug.Log("[MobileManager] interstitial");
    }

    public static void NoAds(bool isNoAds)
    {
        NoAdsSet = isNoAds;
    }

    public static void CheckPoint(string eventName, string a, string b, string c)
    {
        Debug.Log("[MobileManager] event " + eventName + " " + a + "," + b + "," + c);
    }

    public static void ShowRateUs()
    {
        Debug.Log("[MobileManager] rate us");
    }

    /// <summary>
    /// Asks the store to buy productId; the callback waits for the payment, which never comes here
    /// unless a test pays.
    /// </summary>
    public static void UseRMBBuy(string productId, Action<string> callback)
    {
        Debug.Log("[MobileManager] purchase " + productId + ": unpaid");
        Purchases.Add(new KeyValuePair<string, Action<string>>(productId, callback));
    }
}

// Stand-ins for the ad networks (no ads are served): each call that starts a network, loads or
// shows an ad prints one line naming the network and the call. An interstitial is available once
// fetched or preloaded, and is used up when shown. None throws when called before its set-up.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>What a shown video reports to its callback; Finished unless a test sets another.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("Unity Ads: Initialize");
        }

        public static bool isReady(string zone) => initialized;
        public static bool IsReady() => initialized;
        public static void Show() => Debug.Log("Unity Ads: Show");

        public static void Show(string zone, ShowOptions options)
        {
            Debug.Log("Unity Ads: Show " + zone + ", " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}

static class AdStandIn
{
    /// <summary>Prints the show and returns whether an ad is still available afterwards: none.</summary>
    internal static bool Show(string network, bool available)
    {
        Debug.Log(network + ": ShowInterstitial" + (available ? "" : ", none loaded"));
        return false;
    }
}

public class AdManager
{
    public enum BannerPosition { TOP }

    public static AdManager instance = new AdManager();
    bool loaded;

    public void Init(string bannerId, BannerPosition position, bool testing, string interstitialId) => Debug.Log("AdManager: Init");

    public void LoadInterstitial()
    {
        loaded = true;
        Debug.Log("AdManager: LoadInterstitial");
    }

    public void ShowInterstitial() => loaded = AdStandIn.Show("AdManager", loaded);
    public void HideBanner() => Debug.Log("AdManager: HideBanner");
    public void LoadAndShowBanner() => Debug.Log("AdManager: LoadAndShowBanner");
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap: Start");
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void fetch(string tag)
        {
            fetched = true;
            Debug.Log("Heyzap: fetch " + tag);
        }

        public static bool IsAvailable() => fetched;
        public static void Show() => fetched = AdStandIn.Show("Heyzap", fetched);
    }
}

public static class AppLovin
{
    static bool preloaded;

    public static void SetSdkKey(string sdkKey) { }
    public static void InitializeSdk() => Debug.Log("AppLovin: InitializeSdk");
    public static void SetUnityAdListener(string gameObjectName) { }

    public static void PreloadInterstitial()
    {
        preloaded = true;
        Debug.Log("AppLovin: PreloadInterstitial");
    }

    public static bool HasPreloadedInterstitial() => preloaded;
    public static void ShowInterstitial() => preloaded = AdStandIn.Show("AppLovin", preloaded);
}

namespace ChartboostSDK
{
    public enum CBLocation { HomeScreen }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: showInterstitial " + location);
    }
}

/// <summary>The Audience Network interstitial, as a script on an object of the scene.</summary>
public class InterstitialAdTest : MonoBehaviour
{
    bool loaded;

    public void LoadInterstitial()
    {
        loaded = true;
        Debug.Log("Audience Network: LoadInterstitial");
    }

    public void ShowInterstitial() => loaded = AdStandIn.Show("Audience Network", loaded);
}

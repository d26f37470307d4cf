// Stand-ins for the ad networks the game calls: Unity Ads, Heyzap, Chartboost, AdColony and
// Admob (through UM_AdManager). They are not rebuilt and show nothing: a network starts with a
// non-empty id, an ad is available once its network is started and the ad fetched or cached,
// showing one logs it, and a rewarded ad reports that it was watched to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Always true in this stub, while the real property is true only on platforms that Unity
        /// Ads supports.
        /// </summary>
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
            Debug.Log("Unity Ads initialized with " + gameId + (testMode ? " (test mode)" : ""));
        }

        /// <summary>
        /// The zone is ignored here, so every zone counts as ready as soon as Initialize got a
        /// non-empty id; the real SDK reports a zone as ready only after an ad for it has loaded.
        /// </summary>
        public static bool IsReady(string zoneId = null) => isInitialized;

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Unity Ads shows " + (zoneId ?? "video") + ": " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int flags)
        {
            started = !string.IsNullOrEmpty(publisherId);
            Debug.Log("Heyzap started with " + publisherId);
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;
        public static bool IsAvailable() => fetched;
        /// <summary>
        /// Fetch succeeds within the call whenever Heyzap was started, and HZIncentivizedAd.Fetch
        /// does the same; the real SDK loads the ad over the network, so it becomes available only
        /// later or not at all.
        /// </summary>
        public static void Fetch() => fetched = HeyzapAds.started;

        public static void Show()
        {
            if (!fetched) return;
            fetched = false;
            Debug.Log("Heyzap shows an interstitial");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        static bool fetched;
        static AdDisplayListener listener;

        public static bool IsAvailable() => fetched;
        public static void Fetch() => fetched = HeyzapAds.started;
        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Show()
        {
            if (!fetched) return;
            fetched = false;
            Debug.Log("Heyzap shows a rewarded video");
            listener?.Invoke("show", "default");
            listener?.Invoke("incentivized_result_complete", "default");
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static CBLocation Default = new CBLocation { name = "Default" };
        string name;
        public override string ToString() => name;
    }

    public enum CBImpressionError { INTERNAL, NO_AD_FOUND }

    public static class Chartboost
    {
        static bool started, interstitialCached, rewardedCached;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void Create() { }

        public static void CreateWithAppId(string appId, string appSignature)
        {
            started = !string.IsNullOrEmpty(appId);
            Debug.Log("Chartboost started with " + appId);
            didInitialize?.Invoke(started);
        }

        public static void cacheInterstitial(CBLocation location) => interstitialCached = started;

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedCached = started;
            if (started) didCacheRewardedVideo?.Invoke(location);
        }

        public static bool hasInterstitial(CBLocation location) => interstitialCached;
        public static bool hasRewardedVideo(CBLocation location) => rewardedCached;

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitialCached) return;
            interstitialCached = false;
            Debug.Log("Chartboost shows an interstitial at " + location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedCached)
            {
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NO_AD_FOUND);
                return;
            }
            if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location)) return;
            rewardedCached = false;
            Debug.Log("Chartboost shows a rewarded video at " + location);
            // The reward is fixed at 1 in this stub; the real SDK passes the amount configured for
            // the location.
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
        }

        public static void showMoreApps(CBLocation location) => Debug.Log("Chartboost shows more apps at " + location);
    }
}

public class AdColonyConFig
{
    public static AdColonyConFig instance = new AdColonyConFig();
    public void PlayAdColonyVideo() => Debug.Log("AdColony plays a video");
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdSettings
{
    public static GoogleMobileAdSettings Instance = new GoogleMobileAdSettings();
    public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
    public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
    public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

/// <summary>Admob for the Android build: started by Init with the Android unit ids.</summary>
public static class UM_AdManager
{
    static bool started, interstitialLoaded;
    static List<int> banners = new List<int>();

    public static void ResetActions() { }

    public static void Init()
    {
        started = !string.IsNullOrEmpty(GoogleMobileAdSettings.Instance.Android_BannersUnitId);
        Debug.Log("Admob started with " + GoogleMobileAdSettings.Instance.Android_BannersUnitId);
    }

    public static void StartInterstitialAd() { }
    public static void LoadInterstitialAd() => interstitialLoaded = started && !string.IsNullOrEmpty(GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId);

    public static void ShowInterstitialAd()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        Debug.Log("Admob shows an interstitial");
    }

    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        if (!started) return 0;
        banners.Add(banners.Count + 1);
        return banners.Count;
    }

    public static void ShowBanner(int id)
    {
        if (banners.Contains(id)) Debug.Log("Admob shows banner " + id);
    }

    public static void HideBanner(int id)
    {
        if (banners.Contains(id)) Debug.Log("Admob hides banner " + id);
    }
}

// Stand-ins for the ad SDKs (Google Mobile Ads, AppLovin, Unity Ads). Ad services are not rebuilt:
// each ad prints what it shows, and the viewer watches every video to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string unitId;
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            unitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { loaded = request != null; }

        public void Show()
        {
            if (loaded)
                Debug.Log("[Ad] banner " + unitId + " shown at the " + position.ToString().ToLower());
        }

        public void Destroy()
        {
            if (loaded)
                Debug.Log("[Ad] banner " + unitId + " destroyed");
            loaded = false;
        }
    }

    public class InterstitialAd
    {
        readonly string unitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        /// <summary>The viewer closes it at once.</summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("[Ad] interstitial " + unitId + " shown");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

public static class AppLovin
{
    static bool ready;

    /// <summary>Raised when a rewarded interstitial has been watched to the end.</summary>
    public static event EventHandler<EventArgs> RewardedInterstitialCompleted;

    internal static void Reset()
    {
        ready = false;
        RewardedInterstitialCompleted = null;
    }

    public static void LoadRewardedInterstitial() { ready = true; }

    public static bool IsIncentInterstitialReady() { return ready; }

    public static void ShowRewardedInterstitial()
    {
        if (!ready)
            return;
        Debug.Log("[Ad] AppLovin rewarded interstitial shown");
        RewardedInterstitialCompleted?.Invoke(null, EventArgs.Empty);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>What the next Show reports; a test may set it.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool IsReady(string placementId) { return true; }

        /// <summary>The result comes back at the start of the next frame, once the video is over.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            Debug.Log("[Ad] Unity Ads " + placementId + " shown");
            Engine.Post(() => options.resultCallback?.Invoke(result));
        }
    }
}

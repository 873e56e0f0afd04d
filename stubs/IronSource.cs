// Stand-in for the ironSource ads SDK: not its code. Each call is logged; no ad is shown.
// A rewarded video is available after init unless the setting IRONSOURCE_NO_VIDEO=1 is in the environment.
// Showing one raises opened, started, ended, rewarded and closed; an interstitial raises opened and closed.
using System;
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    bool initialized;

    public void reportAppStarted()
    {
        Debug.Log("IronSource.Agent.reportAppStarted");
    }

    public void init(string appKey)
    {
        initialized = true;
        Debug.Log("IronSource.Agent.init " + appKey);
    }

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log("IronSource.Agent.onApplicationPause " + isPaused);
    }

    public bool isRewardedVideoAvailable()
    {
        return initialized && Environment.GetEnvironmentVariable("IRONSOURCE_NO_VIDEO") != "1";
    }

    public void showRewardedVideo()
    {
        Debug.Log("IronSource.Agent.showRewardedVideo");
        if (!isRewardedVideoAvailable())
        {
            IronSourceEvents.onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError(509, "No ads to show"));
            return;
        }
        IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement("DefaultRewardedVideo", "Hint", 1));
        IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke();
    }

    public void loadInterstitial()
    {
        Debug.Log("IronSource.Agent.loadInterstitial");
    }

    public void showInterstitial()
    {
        Debug.Log("IronSource.Agent.showInterstitial");
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }

    /// <summary>Size and position are the game's own IronSourceBannerSize and IronSourceBannerPosition.</summary>
    public void loadBanner(Enum size, Enum position)
    {
        Debug.Log("IronSource.Agent.loadBanner " + size + " " + position);
    }

    public void displayBanner()
    {
        Debug.Log("IronSource.Agent.displayBanner");
    }

    public void hideBanner()
    {
        Debug.Log("IronSource.Agent.hideBanner");
    }

    public void destroyBanner()
    {
        Debug.Log("IronSource.Agent.destroyBanner");
    }
}

public class IronSourceConfig
{
    public static IronSourceConfig Instance { get; } = new IronSourceConfig();

    public void setClientSideCallbacks(bool status)
    {
        Debug.Log("IronSourceConfig.setClientSideCallbacks " + status);
    }
}

public class IronSourcePlacement
{
    public readonly string placementName;
    public readonly string rewardName;
    public readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }
}

public class IronSourceError
{
    public readonly int code;
    public readonly string description;

    public IronSourceError(int code, string description)
    {
        this.code = code;
        this.description = description;
    }
}

/// <summary>The SDK's callbacks; the host may raise them too (a banner click comes from the player).</summary>
public static class IronSourceEvents
{
    public static Action onRewardedVideoAdOpenedEvent;
    public static Action onRewardedVideoAdClosedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static Action onRewardedVideoAdStartedEvent;
    public static Action onRewardedVideoAdEndedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static Action onInterstitialAdReadyEvent;
    public static Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static Action onInterstitialAdShowSucceededEvent;
    public static Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static Action onInterstitialAdClickedEvent;
    public static Action onInterstitialAdOpenedEvent;
    public static Action onInterstitialAdClosedEvent;
    public static Action onInterstitialAdRewardedEvent;
    public static Action onBannerAdLoadedEvent;
    public static Action<IronSourceError> onBannerAdLoadFailedEvent;
    public static Action onBannerAdClickedEvent;
    public static Action onBannerAdScreenPresentedEvent;
    public static Action onBannerAdScreenDismissedEvent;
    public static Action onBannerAdLeftApplicationEvent;
}

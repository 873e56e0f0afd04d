/*
 * Wraps two ad SDKs behind static calls. Start first sets up the IMobileSdkAdsUnityPlugin banner
 * and full-screen spots, then initializes the IronSource agent and loads an interstitial and a
 * bottom banner, both of which start hidden. Other scripts then show or hide banners and request
 * rewarded, interstitial or full-screen ads through the static methods, which depend on Start
 * having run once. OnApplicationPause forwards pause state to IronSource and records pauses and
 * resumes in UserData.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AdController : MonoBehaviour
{
    /// <summary>
    /// Handle returned when CompanyAdInit shows the inline banner. The static show and hide banner
    /// methods act on this id, so they target 0 until Start has run.
    /// </summary>
    private static int adViewId = 0;
    private string ironSourceAppKey = "YOUR_IRONSOURCE_APP_KEY";

    // キュー（ここに追加された順で処理される）
    readonly Queue<Action> _mainQueue = new Queue<Action>();

    void Start()
	{
        CompanyAdInit();

		// report the begining of an end-user engagement to the 
		// IronSource Analitics system for partners who works 
		// with ironSource LevelPlay Reporting Events
		IronSource.Agent.reportAppStarted();

		// Client Side Callbacks
		IronSourceConfig.Instance.setClientSideCallbacks(true);
		IronSource.Agent.init(ironSourceAppKey);
		IronSource.Agent.loadInterstitial ();
        // The bottom banner is loaded and then hidden on the next line, so it stays out of view
        // until ShowBottomBanner calls displayBanner.
        IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);
        HideBottomBanner();
	}

    void Update()
	{
		while (_mainQueue.Count > 0)
		{
			Action action;

			lock (_mainQueue)
			{
				action = _mainQueue.Dequeue();
			}

			action();
		}
	}

    public static bool watchMovie = false;
    public static void ShowMovieAd()
	{
        IronSource.Agent.showRewardedVideo();
	}

    public static void ShowInterstitial()
	{
        IronSource.Agent.showInterstitial();
	}

    public static void ShowBottomBanner () {
        IronSource.Agent.displayBanner ();
    }

    public static void HideBottomBanner () {
        IronSource.Agent.hideBanner ();
    }

    private void CompanyAdInit () {
        // 広告ネットワークに関する秘匿情報の登録
        IMobileSdkAdsUnityPlugin.registerInline("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID" ,"YOUR_BANNER_SPOT_ID");

        // 発行したspotIdを指定して、SDKの初期化
        IMobileSdkAdsUnityPlugin.start("YOUR_BANNER_SPOT_ID");
        // The banner is shown only to capture its view id and is hidden on the next line.
        // ShowCompanyBanner reveals it later.
        adViewId = IMobileSdkAdsUnityPlugin.show("YOUR_BANNER_SPOT_ID", IMobileSdkAdsUnityPlugin.AdType.Banner, IMobileSdkAdsUnityPlugin.AdAlignPosition.Left, IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom, true);
        HideCompanyBanner ();
        IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID" ,"YOUR_FULLSCREEN_SPOT_ID");
        IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);
        IMobileSdkAdsUnityPlugin.start("YOUR_FULLSCREEN_SPOT_ID");
    }
    public static void HideCompanyBanner () {
        IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
    }
    public static void ShowCompanyBanner () {
        IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
    }
    public static void ShowCompanyAd () {
		// Passing the full-screen spot id makes the check in imobileSdkAdsSpotDidReady match, so
		// the full-screen ad is shown immediately.
		imobileSdkAdsSpotDidReady ("YOUR_FULLSCREEN_SPOT_ID");
    }
    static void imobileSdkAdsSpotDidReady(string spotId) {
		// Any other spot id is ignored.
		if (spotId == "YOUR_FULLSCREEN_SPOT_ID"){
            IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
		}
    }

	void OnApplicationPause(bool isPaused)
	{   
		IronSource.Agent.onApplicationPause(isPaused);
		if (isPaused) {
            UserData.SetFlag("pause", true);
			Debug.Log("<color=red>onPause</color>");
		} else {
            // A resume with the Twetter flag set only clears that flag and skips the count. For
            // example, PausedCount stays at 2 instead of becoming 3.
            if (UserData.GetFlag("Twetter")) {
                UserData.SetFlag("Twetter", false);
                return;
            }

            int pausedCount = UserData.GetInt("PausedCount");
            pausedCount++;
            UserData.SetInt("PausedCount", pausedCount);
		}
	}

    public static void Check () {
        switch(Application.internetReachability){
            case NetworkReachability.NotReachable:
            break;
            
            case NetworkReachability.ReachableViaCarrierDataNetwork:
            break;
            
            case NetworkReachability.ReachableViaLocalAreaNetwork:
            break;
        }
    }
}

/*
 * Attaches handlers to IronSource's rewarded-video, interstitial and banner events when the
 * component starts, and many of those handlers have no body. A granted reward sets
 * AdController.watchMovie and clears the "pause" flag, and closing either a rewarded video or an
 * interstitial restarts the "game" BGM. Interstitials stop all sound when they open and preload
 * the next interstitial when they close. A banner click decrements PausedCount and replaces the
 * banner at the bottom.
 */
using UnityEngine;

public class VideoScript : MonoBehaviour {
 
    void Start() {

        //  Rewarded Video  ( 報酬型動画 )
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        // Handlers are attached in Start, so events raised before this component's first frame
        // reach none of them.
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

        //  Interstitial  ( 挿入型インタースティシャル・動画 )
        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
        IronSourceEvents.onInterstitialAdRewardedEvent += InterstitialAdRewardedEvent;

        //  Banner  ( バナー )
        IronSourceEvents.onBannerAdLoadedEvent += BannerAdLoadedEvent;
        IronSourceEvents.onBannerAdLoadFailedEvent += BannerAdLoadFailedEvent;
        IronSourceEvents.onBannerAdClickedEvent += BannerAdClickedEvent;
        IronSourceEvents.onBannerAdScreenPresentedEvent += BannerAdScreenPresentedEvent;
        IronSourceEvents.onBannerAdScreenDismissedEvent += BannerAdScreenDismissedEvent;
        IronSourceEvents.onBannerAdLeftApplicationEvent += BannerAdLeftApplicationEvent;
    }

    // Rewarded Video  ( Reward付き動画 )

    // RewardedVideoAvailabilityChanged は動画を利用できるようになったときや利用できなくなったときに起動します

    // 広告の起動
    void RewardedVideoAdOpenedEvent () {
    }

    // 広告終了時の処理
    void RewardedVideoAdClosedEvent () {
        // Only restarts the BGM; RewardedVideoAdOpenedEvent has no body, so nothing stops sound
        // when the video opens.
        Sound.PlayBGM("game");
    }

    void RewardedVideoAvailabilityChangedEvent (bool canShowAd) {
    }

    // 広告表示後の処理
    void RewardedVideoAdStartedEvent () {
    }

    // 広告の終了
    void RewardedVideoAdEndedEvent () {
    }
    // 報酬付与
    void RewardedVideoAdRewardedEvent (IronSourcePlacement placement) {
        // Reward grant: raises AdController's static watchMovie flag and stores pause as false in
        // UserData. The placement argument is not read.
        AdController.watchMovie = true;

        UserData.SetFlag("pause", false);

    }

    // 広告表示エラー時の処理
    void RewardedVideoAdShowFailedEvent (IronSourceError error) {
    }

    // Interstitial　( Interstitial ＝ 挿入型インタースティシャル・動画 )

    void InterstitialAdReadyEvent () {
    }

    void InterstitialAdLoadFailedEvent (IronSourceError error) {
    }

    // 広告表示成功時の処理
    void InterstitialAdShowSucceededEvent () {
    }

    // 広告表示エラー時の処理
    void InterstitialAdShowFailEvent (IronSourceError error) {
    }

    void InterstitialAdClickedEvent () {
    }

    // 広告表示後の処理
    void InterstitialAdOpenedEvent () {
        //  広告が起動したらBGMを全て停止する
        Sound.StopAllSound();
    }

    // 広告終了時の処理
    void InterstitialAdClosedEvent () {
        // 広告が終了したらBGMを再び鳴らす
        Sound.PlayBGM("game");

        //  広告の事前ロード
        IronSource.Agent.loadInterstitial();
    }

    void InterstitialAdRewardedEvent () {
    }

    // Banner 　( バナー )

    // ロード成功時に呼ばれるコードをここに置く
    void BannerAdLoadedEvent () {
    }

    // ロード失敗時に呼ばれるコードをここに置く
    void BannerAdLoadFailedEvent (IronSourceError error) {
        // Routes a failed load to the loaded handler, so both outcomes run the same code.
        BannerAdLoadedEvent();

    }

    // 広告ビューをクリックするとき呼ばれるコードをここに置く
    void BannerAdClickedEvent () {
        // Read-modify-write of PausedCount with no lower bound, so 2 becomes 1 and 0 becomes -1.
        int num = UserData.GetInt("PausedCount");
        num--;
        UserData.SetInt("PausedCount", num);



        // Destroys the clicked banner first, then requests a new standard BANNER-size banner at
        // the bottom of the screen.
        IronSource.Agent.destroyBanner();
        IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);


    }

    // バナーがスクリーンを覆っているときに呼ばれるコードをここに置く
    void BannerAdScreenPresentedEvent () {
    }

    // バナーが閉じられるときに呼ばれるコードをここに置く
    void BannerAdScreenDismissedEvent () {
    }

    // ユーザがバナーをクリックして、ユーザの画面の背景でアプリケーションが離れる場合に呼ばれるコードをここに置く
    void BannerAdLeftApplicationEvent () {
    }
}

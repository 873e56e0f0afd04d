namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // The interface for the Ad Loader used to load Native ads.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns void, so these two events are the only outcome this interface reports.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}

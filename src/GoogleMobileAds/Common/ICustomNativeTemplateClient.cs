namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // An interface for supporting loading of Custom Native Template ads at runtime.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Returns the raw image bytes for the asset named by key, as listed by
        /// GetAvailableAssetNames.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

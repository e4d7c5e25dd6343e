using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the the IAdLoaderClient.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when a Custom Native ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Occurs when an ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Loads the specified native ad.
        /// </summary>
        /// <param name="request">The request.</param>
        void LoadAd(AdRequest request);
    }
}

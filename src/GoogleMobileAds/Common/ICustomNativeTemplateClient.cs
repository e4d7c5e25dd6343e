using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the CustomNativeTemplateClient.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the native ad's template ID.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Returns the native ad's image byte array referenced by the provided key.
        /// </summary>
        /// <param name="key">A key corresponding to an image in the native ad.</param>
        /// <returns>The image byte array.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the names of the assets that are available for this native ad.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the string asset corresponding to the provided key.
        /// Use <code>GetAvailableAssetNames()</code> to determine the available assets.
        /// </summary>
        /// <returns>The string corresponding to the provided key.</returns>
        /// <param name="key">The string key.</param>
        string GetText(string key);

        /// <summary>
        /// Simulates a click on a custom native template asset.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }
}

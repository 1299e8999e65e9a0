using UnityEngine;

using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This class defines a generic mediated native ad. It contains the assets of a native ad
    /// that are needed when rendering the ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the identifier for the template associated with this ad. This identifier can be
        /// obtained from the <a href="http://www.google.com/admob">AdMob account.</a>
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the raw image data for the requested key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Names of the assets this ad carries.
        /// </summary>
        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Reports a click on the named asset to the ad client.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Reports an impression; it takes no key because it covers the whole ad.
        /// </summary>
        void RecordImpression();
    }
}

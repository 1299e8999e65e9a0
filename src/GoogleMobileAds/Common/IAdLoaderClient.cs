using System;
using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface supplies the GoogleMobileAds.Api.AdLoader with an implementation of Load.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Returns nothing; the outcome is reported only through the two events above.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}

using UnityEngine;


namespace GoogleMobileAds.Common
{
    // This interface supplies the GoogleMobileAds.Api.MobileAds with an implementation of
    // Initialize.
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes Mobile Ads SDK with a specified applicationId.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the app volume from 0 (silent) to 1 (current device volume).
        /// </summary>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets whether the app should mute all sounds.
        /// </summary>
        void SetApplicationMuted(bool muted);
    }
}

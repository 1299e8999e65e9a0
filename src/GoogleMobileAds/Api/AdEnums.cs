namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the different ad gender targeting options.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default value of an unset Gender field.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    /// <summary>
    /// Defines the different types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Defines a native ad with template-based native assets. For more
        /// information, see the <a
        /// href="https://developers.google.com/admob/unity/native-advanced#unity_test_ads">doc</a>.
        /// </summary>
        CustomTemplate = 0,
    }
}

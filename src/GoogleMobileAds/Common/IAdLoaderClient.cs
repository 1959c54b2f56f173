using System;
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    /// <summary> Interface to execute AdLoader. </summary>
    public interface IAdLoaderClient
    {
        /// <summary> Called when an ad request failed. </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary> Called when a CustomNativeAd is received. </summary>
        event EventHandler<CustomNativeEventArgs>
                OnCustomNativeTemplateAdLoaded;

        /// <summary> Loads a new ad. </summary>
        void LoadAd(AdRequest request);
    }
}

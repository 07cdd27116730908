using System;
using Hello.Ads;

namespace Hello.Ads
{
    /// <summary>
    /// Values are explicit so casts to and from int keep their meaning.
    /// </summary>
    public enum AdsCallback
    {
        Finished = 0, Skipped = 1, Failed = 2, NoAds = 3
    }

    /// <summary>
    /// A provider reports through the callback only after a Show call has returned true.
    /// </summary>
    public interface IAdsProvider
    {
        /// <summary>
        /// Initializes ads provider
        /// </summary>
        void Init();

        /// <summary>
        /// Shows an interstitial ad
        /// </summary>        
        bool ShowInterstitial(string viewId, Action<AdsCallback, string> result);

        void CacheInterstitial(string viewId);

        /// <summary>
        /// Shows a rewarded-video ad
        /// </summary>
        bool ShowRewardedVideo(string viewId, Action<AdsCallback, string, int> result );

        void CacheRewardedVideo(string viewId);

        bool IsEnabled
        {
            get;
        }
    }
}

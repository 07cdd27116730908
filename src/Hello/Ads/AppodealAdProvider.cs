/*
 * Wraps the Appodeal SDK behind IAdProvider for banner, interstitial and non-skippable video ads.
 * Initialize must run first: it registers this object as the SDK listener for all three ad types
 * and starts the SDK with auto-caching. Each Show method stores the caller's Callbacks for its ad
 * kind and then asks the SDK to display an ad. The SDK later calls the listener methods, which
 * forward each event to the Callbacks object most recently stored for that kind.
 */
using System;
using UnityEngine;

namespace Hello.Ads
{
    public class AppodealAdProvider : IAdProvider, AppodealAds.Unity.Common.INonSkippableVideoAdListener,
        AppodealAds.Unity.Common.IInterstitialAdListener, AppodealAds.Unity.Common.IBannerAdListener
    {
        private static string appKey = "YOUR_APPODEAL_APP_KEY";

        /// <summary>
        /// There is one Callbacks slot per ad kind, and each Show call replaces it. Events from an
        /// earlier ad that is still in flight therefore reach the newest caller's handlers.
        /// Interstitials use the skippable slot.
        /// </summary>
        private Callbacks bannerCallbacks = new Callbacks();
        private Callbacks skippableCallbacks = new Callbacks();
        private Callbacks nonSkippableCallbacks = new Callbacks();
        
 public AppodealAdProvider()
        {
        }

        public void Initialize(bool hasConsent)
        {
            // Test mode follows the build type, so development builds request test ads.
            AppodealAds.Unity.Api.Appodeal.setTesting(Debug.isDebugBuild);

            // With auto-caching on, the SDK loads the next ad of each type by itself, so the Ready
            // methods can become true without any request from this class.
            AppodealAds.Unity.Api.Appodeal.setAutoCache(AppodealAds.Unity.Api.Appodeal.BANNER |
                                                        AppodealAds.Unity.Api.Appodeal.INTERSTITIAL |
                                                        AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO,
                true);

            // Listeners are registered before initialize so that load events from the first
            // automatic caching can reach this object.
            AppodealAds.Unity.Api.Appodeal.setNonSkippableVideoCallbacks(this);
            AppodealAds.Unity.Api.Appodeal.setInterstitialCallbacks(this);
            AppodealAds.Unity.Api.Appodeal.setBannerCallbacks(this);
            AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck();
            // Only the three ad types that are auto-cached above are initialised.
            AppodealAds.Unity.Api.Appodeal.initialize(appKey,
                AppodealAds.Unity.Api.Appodeal.BANNER |
                AppodealAds.Unity.Api.Appodeal.INTERSTITIAL |
                AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO,
                hasConsent);
           }

        /// <summary>
        /// The banner callbacks are stored before showing. A null or empty placement uses the SDK's
        /// default-placement overload. Unlike Show, this method makes no canShow check.
        /// </summary>
        public void ShowBannerTop(string placement, Callbacks callbacks)
        {
            this.bannerCallbacks = callbacks;
            if (string.IsNullOrEmpty(placement))
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_TOP);
            }
            else
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_TOP, placement);
            }
        }

        public void ShowBannerBottom(string placement, Callbacks callbacks)
        {
            this.bannerCallbacks = callbacks;
            if (string.IsNullOrEmpty(placement))
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM);
            }
            else
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM, placement);
            }
        }

        /// <summary>
        /// Uses the general BANNER type rather than BANNER_TOP or BANNER_BOTTOM, so it covers
        /// either position.
        /// </summary>
        public void HideBanner()
        {
            AppodealAds.Unity.Api.Appodeal.hide(AppodealAds.Unity.Api.Appodeal.BANNER);
        }

        public bool BannerReady()
        {
            return AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.BANNER);
        }

        /// <summary>
        /// Maps to the SDK's interstitial type. Its events arrive through the onInterstitial
        /// listener methods and go to the stored skippable callbacks.
        /// </summary>
        public void ShowSkippable(string placement, Callbacks callbacks)
        {
            this.skippableCallbacks = callbacks;
            Show(placement, AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }

        public bool SkippableReady()
        {
            return AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }

        public void ShowNonSkippable(string placement, Callbacks callbacks)
        {
            this.nonSkippableCallbacks = callbacks;
            Show(placement, AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO);
        }

        public bool NonSkippableReady()
        {
            return AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO);
        }

        /// <summary>
        /// The ad is shown only if canShow agrees for this type and placement. If it does not,
        /// nothing is displayed and no callback fires from here, but the callbacks stay stored for
        /// later SDK events.
        /// </summary>
        private void Show(string placement, int adTypes)
        {
            if (string.IsNullOrEmpty(placement))
            {
                if (AppodealAds.Unity.Api.Appodeal.canShow(adTypes))
                {
                    AppodealAds.Unity.Api.Appodeal.show(adTypes);
                }
            }
            else
            {
                if (AppodealAds.Unity.Api.Appodeal.canShow(adTypes, placement))
                {
                    AppodealAds.Unity.Api.Appodeal.show(adTypes, placement);
                }
            }
        }

        /// <summary>
        /// Each listener checks both the slot and the individual delegate. Callers can therefore
        /// leave any Callbacks field null and subscribe only to the events they need.
        /// </summary>
        public void onNonSkippableVideoLoaded(bool isPrecache)
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onLoaded != null)
            {
                this.nonSkippableCallbacks.onLoaded(isPrecache);
            }
        }

        public void onNonSkippableVideoFailedToLoad()
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onFailedToLoad != null)
            {
                this.nonSkippableCallbacks.onFailedToLoad();
            }
        }

        public void onNonSkippableVideoShown()
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onShown != null)
            {
                this.nonSkippableCallbacks.onShown();
            }
        }

        public void onNonSkippableVideoFinished()
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onFinished != null)
            {
                this.nonSkippableCallbacks.onFinished();
            }
        }

        /// <summary>
        /// finished reports whether the video played to the end, and onClosed receives it
        /// unchanged.
        /// </summary>
        public void onNonSkippableVideoClosed(bool finished)
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onClosed != null)
            {
                this.nonSkippableCallbacks.onClosed(finished);
            }
        }

        public void onNonSkippableVideoExpired()
        {
            if (this.nonSkippableCallbacks != null && this.nonSkippableCallbacks.onExpired != null)
            {
                this.nonSkippableCallbacks.onExpired();
            }
        }

        public void onInterstitialLoaded(bool isPrecache)
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onLoaded != null)
            {
                this.skippableCallbacks.onLoaded(isPrecache);
            }
        }

        public void onInterstitialFailedToLoad()
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onFailedToLoad != null)
            {
                this.skippableCallbacks.onFailedToLoad();
            }
        }

        public void onInterstitialShown()
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onShown != null)
            {
                this.skippableCallbacks.onShown();
            }
        }

        /// <summary>
        /// The interstitial close event carries no finished flag, so onClosed always receives true
        /// for interstitials.
        /// </summary>
        public void onInterstitialClosed()
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onClosed != null)
            {
                this.skippableCallbacks.onClosed(true);
            }
        }

        public void onInterstitialClicked()
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onClicked != null)
            {
                this.skippableCallbacks.onClicked();
            }
        }

        public void onInterstitialExpired()
        {
            if (this.skippableCallbacks != null && this.skippableCallbacks.onExpired != null)
            {
                this.skippableCallbacks.onExpired();
            }
        }

        /// <summary>
        /// Banners have no finished or closed events, so onFinished and onClosed are never called
        /// for the banner slot.
        /// </summary>
        public void onBannerLoaded(bool isPrecache)
        {
            if (this.bannerCallbacks != null && this.bannerCallbacks.onLoaded != null)
            {
                this.bannerCallbacks.onLoaded(isPrecache);
            }
        }

        public void onBannerFailedToLoad()
        {
            if (this.bannerCallbacks != null && this.bannerCallbacks.onFailedToLoad != null)
            {
                this.bannerCallbacks.onFailedToLoad();
            }
        }

        public void onBannerShown()
        {
            if (this.bannerCallbacks != null && this.bannerCallbacks.onShown != null)
            {
                this.bannerCallbacks.onShown();
            }
        }

        public void onBannerClicked()
        {
            if (this.bannerCallbacks != null && this.bannerCallbacks.onClicked != null)
            {
                this.bannerCallbacks.onClicked();
            }
        }

        public void onBannerExpired()
        {
            if (this.bannerCallbacks != null && this.bannerCallbacks.onExpired != null)
            {
                this.bannerCallbacks.onExpired();
            }
        }
    }

    /// <summary>
    /// Holds optional handlers shared by all ad kinds; the bool given to onLoaded is the SDK's
    /// precache flag. onFinished is raised only for non-skippable video, and onClicked only for
    /// interstitials and banners.
    /// </summary>
    public class Callbacks
    {
        public Action<bool> onLoaded;
        public Action onFailedToLoad;
        public Action onShown;
        public Action onFinished;
        public Action onClicked;
        public Action<bool> onClosed;
        public Action onExpired;
    }
}

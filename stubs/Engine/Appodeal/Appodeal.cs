// Stands in for the Appodeal ads SDK (AppodealAds.Unity.Api.Appodeal): nothing loads and nothing
// shows, and no listener is ever called.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER = 2;
        public const int BANNER_BOTTOM = 4;
        public const int BANNER_TOP = 8;
        public const int NON_SKIPPABLE_VIDEO = 16;

        public static void setTesting(bool testing)
        {
        }

        public static void setAutoCache(int adTypes, bool autoCache)
        {
        }

        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener)
        {
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
        }

        public static void setBannerCallbacks(IBannerAdListener listener)
        {
        }

        public static void disableLocationPermissionCheck()
        {
        }

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
        }

        public static bool show(int adTypes)
        {
            return false;
        }

        public static bool show(int adTypes, string placement)
        {
            return false;
        }

        public static void hide(int adTypes)
        {
        }

        public static bool isLoaded(int adTypes)
        {
            return false;
        }

        public static bool canShow(int adTypes)
        {
            return false;
        }

        public static bool canShow(int adTypes, string placement)
        {
            return false;
        }
    }
}

/*
 * Routes ad requests across a list of ad providers kept by a lazily created singleton.
 * AddAndInitProvider skips disabled providers and initializes the rest. Show calls try providers
 * in registration order and stop at the first that accepts, while cache calls reach every
 * provider. With no providers, each show call logs a failure and returns false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hello.Ads
{
#pragma warning disable 0414

    public class AdsManager
    {
        private static AdsManager _instance;

        public static AdsManager Instance
        {
            get
            {
                // Created on first access; the public constructor can still make separate
                // instances with their own provider lists.
                if (_instance == null)
                {
                    _instance = new AdsManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Registration order sets show priority: earlier providers are asked first.
        /// </summary>
        private List<IAdsProvider> providers = new List<IAdsProvider>();

        public AdsManager()
        {

        }

        public void AddAndInitProvider(IAdsProvider provider)
        {
            if (!provider.IsEnabled)
            {
                Debug.Log("AddAndInitProvider " + provider + " is not enabled");
                return;
            }
            Debug.Log("AddAndInitProvider " + provider);

            // The provider is listed before Init runs, so it stays in the list even if Init
            // throws.
            providers.Add(provider);

            provider.Init();
        }

        public bool ShowInterstitial(string viewId, Action<AdsCallback, string> callback)
        {
            foreach (var provider in providers)
            {
                if (provider.ShowInterstitial(viewId, callback))
                {
                    Debug.Log("ShowInterstitial " + viewId + " " + provider);
                    return true;
                }
            }

            Debug.Log("ShowInterstitial " + viewId + " failed");
            
            return false;
        }

        public void CacheInterstitial(string viewId)
        {
            // Every provider caches, whichever one later shows the ad.
            foreach (var provider in providers)
            {
                provider.CacheInterstitial(viewId);
            }
        }

        public bool ShowRewardedVideo(string viewId, Action<AdsCallback, string, int> callback)
        {
            foreach (var provider in providers)
            {
                if (provider.ShowRewardedVideo(viewId, callback))
                {
                    Debug.Log("ShowRewardedVideo " + viewId + " " + provider);
                    return true;
                }
            }
            
            Debug.Log("ShowRewardedVideo " + viewId + " failed");

            return false;
        }

        public void CacheRewardedVideo(string viewId)
        {
            foreach (var provider in providers)
            {
                provider.CacheRewardedVideo(viewId);
            }
        }
    }
}

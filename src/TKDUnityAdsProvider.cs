/*
 * Adapts Unity Ads to the IAdsProvider interface. Init starts the SDK with a game ID. Each Show
 * method checks a fixed placement for readiness, starts it and returns at once; the outcome
 * arrives later through the supplied callback, after ShowResultToAdsCallback translates it.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class TKDUnityAdsProvider : Hello.Ads.IAdsProvider
{
	#region Implementation of IAdsProvider

	private static int iOSGameID = 0;
	private static int AndroidGameID = 0;
	/// <summary>
	/// Copies AndroidGameID's value during static initialization, so Init always uses that ID.
	/// </summary>
	private static int gameID = AndroidGameID;
	
	public void Init()
	{
		Advertisement.Initialize(gameID.ToString());	
	}
 	

	public bool ShowInterstitial(string viewId, Action<Hello.Ads.AdsCallback, string> result)
	{
        if (Advertisement.IsReady("video"))
        {
           
			var options = new ShowOptions
			{
				resultCallback = showResult => { result(ShowResultToAdsCallback(showResult), "video"); },
			};
            Advertisement.Show("video", options);
            Debug.Log("TKDUnityAdsProvider ShowInterstitial OK");
            return true;
        }
        else
        {
            Debug.Log("TKDUnityAdsProvider ShowInterstitial FAILED");
        }

		// False means nothing was shown and the callback will not be invoked.
		return false;
	}
	
	private Hello.Ads.AdsCallback ShowResultToAdsCallback( UnityEngine.Advertisements.ShowResult result )
	{
		switch( result )
		{
		case UnityEngine.Advertisements.ShowResult.Failed:
			return Hello.Ads.AdsCallback.Failed;
		case UnityEngine.Advertisements.ShowResult.Finished:
			return Hello.Ads.AdsCallback.Finished;
		case UnityEngine.Advertisements.ShowResult.Skipped:
			return Hello.Ads.AdsCallback.Skipped;
		// Any ShowResult outside the three handled values maps to NoAds.
		default:
			return Hello.Ads.AdsCallback.NoAds;
		}
	}	
 
	public void CacheInterstitial(string viewId){
	}

	public bool ShowRewardedVideo(string viewId, Action<Hello.Ads.AdsCallback, string, int> result)
	{
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = showResult => { result(ShowResultToAdsCallback(showResult), "rewardedVideo", 1); },
            };

            Advertisement.Show("rewardedVideo", options);
            return true;
        }

		return false;
	}

	public void CacheRewardedVideo(string viewId)
	{
	}

	public bool IsEnabled
	{
		get { return true ;}
	}

	#endregion
}

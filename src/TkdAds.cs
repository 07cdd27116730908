/*
 * Wraps AdsManager for the game. Init registers the Unity Ads provider and requests caching.
 * ShowAdsBeforeMultiplayer tries a rewarded video, falls back to an interstitial, and reports
 * NoAds if neither starts. ShowAds turns that outcome into key rewards and a popup.
 */
using System;
using Hello.Ads;
using UnityEngine;

public class TkdAds
{
	private const string rewardId = "rewardedVideoZone";
	private const string defaultId = "defaultVideoAndPictureZone";
	public const int KEY_REWARD_AMOUNT = 5;

	public static void Init()
	{
		AdsManager.Instance.AddAndInitProvider( new TKDUnityAdsProvider() );

		AdsManager.Instance.CacheRewardedVideo(rewardId);
		AdsManager.Instance.CacheInterstitial(defaultId);
	}

	public static void ShowAdsBeforeMultiplayer( Action<AdsCallback, AdType, int> callback )
	{
		Action<AdsCallback, string, int> showRewardCallback = (result, viewId, amount) => 
		{
			// The provider's amount is ignored: every path reports KEY_REWARD_AMOUNT, for example
			// 5 in place of whatever amount the provider sends.
			callback.Invoke( result, AdType.RewardVideo, KEY_REWARD_AMOUNT );
		};

		Action<AdsCallback, string> showDefaultCallback = (result, viewId) => 
		{
			callback.Invoke( result, AdType.Interstitial, KEY_REWARD_AMOUNT );
		};

		bool rewardPresented = AdsManager.Instance.ShowRewardedVideo( rewardId, showRewardCallback );
		if( !rewardPresented )
		{
			rewardPresented = AdsManager.Instance.ShowInterstitial( defaultId, showDefaultCallback );
			if( !rewardPresented )
			{
				// This is reached synchronously when no ad starts, so callback runs before
				// ShowAdsBeforeMultiplayer returns.
				callback.Invoke( AdsCallback.NoAds, AdType.None, KEY_REWARD_AMOUNT );
			}
		}
	}
	
	public enum AdType
	{
		Interstitial,
		RewardVideo,
		None
	}

	
	
	public static void ShowAds( Action<bool, int> callback, ApplicationSession session, ViewManager viewManager, View viewToDisableInput, string source)
	{
		Action<AdsCallback, AdType, int> showCallback = ( result, adType, amount) => 
		{
			// Local stats are saved on every result, before any keys are added below.
			session.localPlayerStats.Save();
			switch (result)
			{
				case AdsCallback.Finished:
				case AdsCallback.Skipped:
					if (amount > 0)
					{
						session.localPlayerStats.IncreaseKeys (amount);
					}
					callback.Invoke (true, amount);
	                break;
				case AdsCallback.Failed:
				case AdsCallback.NoAds:
					if (amount > 0)
					{
						session.localPlayerStats.IncreaseKeys (amount);
					}
					// Failed or missing ads still grant keys. For example, NoAds with amount 5
					// adds 5 keys, then the popup's ok action calls back with true and
					// KEY_REWARD_AMOUNT.
					ViewStoryPopup.ShowPopup<ViewNoMoreAds>(viewManager, viewToDisableInput, "no.ads.title", "no.ads.bread", "ok",
	                    () =>
	                    {
		                    callback.Invoke(true, KEY_REWARD_AMOUNT);
	                    });
					break;
			}
			
		};

		ShowAdsBeforeMultiplayer(showCallback);
	}
}

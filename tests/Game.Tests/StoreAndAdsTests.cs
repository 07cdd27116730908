using Hello.Ads;
using RenvaTra.Modules.StoreModules;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[Collection("Engine")]
public class StoreAndAdsTests : EngineTest
{
    [Fact]
    public void NoAdsPurchaseAnswersUnpaid()
    {
        ApplicationSession session = new ApplicationSession { store = new GameObject("Store").AddComponent<TKDStore>() };
        PurchasableItem item = session.store.GetPurchasableItemByAssetName(IAPDefinitions.IAP.NoAds.ToString());
        bool paid = false;
        PurchaseFailureReason? failure = null;
        session.store.BuyProductID(item.id, args => paid = true, reason => failure = reason);
        Assert.False(paid);
        Assert.Equal(PurchaseFailureReason.PurchasingUnavailable, failure);
    }

    [Fact]
    public void WithNoAdReadyAdsAreRefusedAndTheAdClosesUnfinished()
    {
        AdsManager manager = new AdsManager();
        manager.AddAndInitProvider(new TKDUnityAdsProvider());
        Assert.False(manager.ShowRewardedVideo("rewardedVideoZone", (result, zone, amount) => { }));
        Assert.False(manager.ShowInterstitial("defaultVideoAndPictureZone", (result, zone) => { }));

        bool? finished = null;
        Ads.ShowAd("lobby", new Callbacks { onClosed = f => finished = f });
        Assert.Equal(false, finished);
    }
}

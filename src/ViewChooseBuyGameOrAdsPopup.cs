/*
 * Offers a choice between buying the no-ads product, using a key or watching an ad, or closing.
 * ShowPopup is the entry point: it disables input on another view, adds the popup, fills texts and
 * the store price, and installs a CloseCallback. The three buttons and ESC trigger that callback
 * with a Response. For the ad path the ad's close callback only sets static flags, and Update
 * later polls them, removes the popup and passes whether the ad finished to onAdClosed.
 */
using UnityEngine;
using System;
using Hello.Ads;
using RenvaTra.Modules.StoreModules;
using UnityEngine.Purchasing;
using Hello.Validation;

public class ViewChooseBuyGameOrAdsPopup : View 
{
	public enum Response
	{
		BuyGame,
		WatchAd,
		Nothing,
	}

	tk2dTextMesh textTitle;
	tk2dTextMesh textPrice;
	tk2dTextMesh textBread;
	tk2dTextMesh textAds;

	Button buttonBuy;
	Button buttonAds;
	Button buttonBack;

	public Action<Response> CloseCallback;

	ApplicationSession session;

	/// <summary>
	/// Static, so one pending ad is shared across all instances of this popup.
	/// </summary>
	static bool waitingForAd = false;
	static bool adClosed = false;
	static bool adClosedFinished = false;
	static Action<bool> onAdClosed;
	static ViewManager viewManager;

	bool backButtonEnabled;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler) 
	{
		textTitle = GetElement<tk2dTextMesh>("*/TextTitle");
		textPrice = GetElement<tk2dTextMesh>("*/TextPrice");
		textPrice.text = string.Empty;
		textBread = GetElement<tk2dTextMesh>("*/TextBread");

		buttonAds = GetElement<Button>("*/ButtonAds");
		textAds = GetElement<tk2dTextMesh>("*/TextAds");

		buttonBuy = GetElement<Button>("*/ButtonBuy");
		buttonBack = GetElement<Button>("*/ButtonBack");

		buttonAds.Click = OnClickedAdsOrKey;
		buttonBuy.Click = OnClickedBuy;
		buttonBack.Click = OnClickedClose;
	}

	protected override void Update()
	{
		base.Update();

		// The popup stays open while an ad plays and is removed only once the ad reports closing.
		if (waitingForAd)
		{
			if (adClosed)
			{
				waitingForAd = false;
				viewManager.RemoveFromActiveViews<ViewChooseBuyGameOrAdsPopup>();
				if (onAdClosed != null)
				{
					onAdClosed(adClosedFinished);
					onAdClosed = null;
				}

			}
		}

		// ESC acts as a back button while this popup is shown
		if (backButtonEnabled && Input.GetKeyUp(KeyCode.Escape))
			OnClickedClose();
	}

	public void SetSession(ApplicationSession session)
	{
		this.session = session;
		// The ad button always shows the localized "use key" phrase.
		textAds.text = Globalizer.GetLocalizedPhrase("buygame.button.usekey"); // Use key
	}

	public void SetTexts(string title, string bread, string price)
	{
		textTitle.text = Globalizer.GetLocalizedPhrase(title);
		textBread.text = Globalizer.GetLocalizedPhrase(bread);
		textPrice.text = price;
	}

	void OnClickedAdsOrKey()
	{
		AudioInterface.PlaySound("gui_Button");
		if (CloseCallback != null)
			CloseCallback(Response.WatchAd);
	}

	void OnClickedBuy()
	{
		if (CloseCallback != null)
			CloseCallback(Response.BuyGame);
		AudioInterface.PlaySound("gui_Button");
	}

	void OnClickedClose()
	{
		if (CloseCallback != null)
			CloseCallback(Response.Nothing);
		AudioInterface.PlaySound("gui_Button");
	}

	public static void ShowPopup(ViewManager viewManager, View viewToDisableInput, string title, string bread, string source, ApplicationSession session, Action<bool> onAdClosed, string adPlacement)
	{
		ViewChooseBuyGameOrAdsPopup.viewManager = viewManager;
		viewToDisableInput.inputEnabled = false;
		var popup = viewManager.AddToActiveViews<ViewChooseBuyGameOrAdsPopup>();
		popup.backButtonEnabled = true;

		// The displayed price comes from the NoAds product's store metadata.
		var purchasableItem = session.store.GetMetadata(IAPDefinitions.IAP.NoAds.ToString());

		popup.SetSession(session);
		popup.SetTexts(title, bread, purchasableItem.localizedPriceString);

		popup.CloseCallback = (response) =>
		{
			// Every response re-enables the other view and turns off ESC handling.
			viewToDisableInput.inputEnabled = true;
			popup.backButtonEnabled = false;

			Debug.LogFormat("response: {0}", response.ToString());
			switch(response)
			{
			case Response.BuyGame:
			{
				viewManager.RemoveFromActiveViews<ViewChooseBuyGameOrAdsPopup>();

				var assetName = IAPDefinitions.IAP.NoAds.ToString();
				var item = session.store.GetPurchasableItemByAssetName(assetName);
				if (item == null)
				{
					Debug.Log("Purchase FAILED, could not find asset " + assetName);
				}
				else
				{
					// A successful purchase reports true to onAdClosed, the same as a finished ad;
					// a failure is only logged, and the popup is already gone.
					session.store.BuyProductID(item.id, 
						(purchaseEventArgs) =>
						{
							onAdClosed(true); // report that the ad finished successfully even though it's not an ad but purchase, gotta fake it
						},
						(purchaseFailureReason)=>
						{
							Debug.LogFormat("Purchase FAILED: {0}", purchaseFailureReason.ToString());
						});
				}
			}
			break;
			case Response.WatchAd:
			{
				waitingForAd = true;
				adClosed = false;
				ViewChooseBuyGameOrAdsPopup.onAdClosed = onAdClosed;
				// The closed handler sets adClosedFinished before adClosed, so the result is in
				// place when Update sees the flag.
				Ads.ShowAd (adPlacement, new Callbacks()
					{
						onClosed = (finished) => { ViewChooseBuyGameOrAdsPopup.adClosedFinished = finished; ViewChooseBuyGameOrAdsPopup.adClosed = true; }
					});
			}
			break;
			case Response.Nothing:
			{
				viewManager.RemoveFromActiveViews<ViewChooseBuyGameOrAdsPopup>();
			}
			break;
			}
		};

	}

}

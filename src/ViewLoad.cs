/*
 * Shows a localized status line on the loading screen, chosen by SetState.
 */
using Hello.Validation;
using tkd;
using UnityEngine;

public class ViewLoad : View
{
	public enum LoadState
	{
        Purchasing,
		Loading,
		Connecting,
		Starting
	}

	private tk2dTextMesh textLoading;
	
	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		textLoading = GetElement<tk2dTextMesh>("*/Loadingtxt");
	}
	
	public void SetState(LoadState state)
	{
		switch (state)
		{
            case LoadState.Loading: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.loading"); break;
            case LoadState.Connecting:  textLoading.text = Globalizer.GetLocalizedPhrase("viewload.connecting");  break;
            case LoadState.Starting:    textLoading.text = Globalizer.GetLocalizedPhrase("viewload.starting");  break;
            case LoadState.Purchasing: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.purchasing"); break;
			// Any value not listed, such as an out-of-range cast, falls back to the enum's name.
			default:                    textLoading.text = state.ToString(); break;
		}
	}
}

using Hello.Ads;

/// <summary>
/// Shows a full-screen ad through the app's ad provider; the app calls Provider.Initialize once.
/// </summary>
public static class Ads
{
    public static readonly IAdProvider Provider = new AppodealAdProvider();

    /// <summary>
    /// Shows a non-skippable ad if one is ready, else a skippable one. With none ready the callbacks
    /// hear onFailedToLoad and then onClosed(false) at once, so a caller waiting for the close goes on.
    /// </summary>
    public static void ShowAd(string placement, Callbacks callbacks)
    {
        if (Provider.NonSkippableReady())
        {
            Provider.ShowNonSkippable(placement, callbacks);
        }
        else if (Provider.SkippableReady())
        {
            Provider.ShowSkippable(placement, callbacks);
        }
        else
        {
            if (callbacks.onFailedToLoad != null)
            {
                callbacks.onFailedToLoad();
            }
            if (callbacks.onClosed != null)
            {
                callbacks.onClosed(false);
            }
        }
    }
}

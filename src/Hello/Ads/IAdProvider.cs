namespace Hello.Ads
{
    /// <summary>
    /// An ad network: skippable (interstitial) and non-skippable ads. Events come back through the
    /// Callbacks given to each Show call.
    /// </summary>
    public interface IAdProvider
    {
        void Initialize(bool hasConsent);

        void ShowSkippable(string placement, Callbacks callbacks);

        bool SkippableReady();

        void ShowNonSkippable(string placement, Callbacks callbacks);

        bool NonSkippableReady();
    }
}

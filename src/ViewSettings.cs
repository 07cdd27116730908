/*
 * Looks up the settings screen's controls and exposes them: back, credits, feedback, restore
 * purchase and region buttons; sound, music and record toggles; and texts for the low quality
 * notice and the stats. The class has no behavior beyond caching these by path once during
 * validation. Every property has a private setter, so only this lookup assigns them.
 */
using tk2dRuntime.TileMap;

public class ViewSettings : View
{
    public Button ButtonGoBack
    {
        get;
        private set;
    }

    public Button ButtonCredits
    {
        get;
        private set;
    }

    public ToggleButton ButtonSound
    {
        get;
        private set;
    }

    public ToggleButton ButtonMusic
    {
        get;
        private set;
    }

    public ToggleButton ButtonRecord
    {
        get;
        private set;
    }

    public Button ButtonFeedback
    {
        get;
        private set;
    }

    public Button ButtonRestorePurchase
    {
        get;
        private set;
    }

    public tk2dTextMesh textLowQuality
    {
        get;
        private set;
    }

    public tk2dTextMesh textStats
    {
        get;
        private set;
    }

    public Button ButtonRegion
    {
        get;
        private set;
    }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        ButtonGoBack = GetElement<Button>("*/ButtonBack");
        ButtonCredits = GetElement<Button>("*/ButtonCredits");
        ButtonSound = GetElement<ToggleButton>("*/ButtonSound");
        ButtonMusic = GetElement<ToggleButton>("*/ButtonMusic");
        ButtonRecord = GetElement<ToggleButton>("*/ButtonRecord");
        // The region element is fetched with the ToggleButton type, unlike the other plain
        // buttons.
        ButtonRegion = GetElement<ToggleButton>("*/ButtonRegion");
        ButtonFeedback = GetElement<Button>("*/ButtonFeedback");
        ButtonRestorePurchase = GetElement<Button>("*/ButtonRestorePurchase");
        textLowQuality = GetElement<tk2dTextMesh>("*/TextLowQuality");
        textStats = GetElement<tk2dTextMesh>("*/TextStats");
    }
}

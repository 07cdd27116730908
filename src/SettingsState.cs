using Hello.ApplicationStateMachine;

/// <summary>
/// The settings menu: the sound, music and recording toggles are saved in the profile and the
/// first two mute their audio buses; the region is picked on ViewSelectRegion; the statistics
/// text shows the profile's. Back leads Home, credits to Credits.
/// </summary>
public class SettingsState : ApplicationState
{
    private ApplicationRunner runner;
    private ViewSettings view;

    public SettingsState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    /// <summary>
    /// Mutes the music and sound effect buses as the profile says.
    /// </summary>
    public static void ApplyMutes(LocalPlayerStats stats)
    {
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_BUS_MUTE_VALUE, AudioHandler.BUS_MUSIC, stats.hasTurnedOffMusic);
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_BUS_MUTE_VALUE, AudioHandler.BUS_SFX, stats.hasTurnedOffSoundEffects);
    }

    public override void OnBegin()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        view = runner.viewManager.AddToActiveViews<ViewSettings>();
        if (view == null)
        {
            return;
        }
        view.ButtonGoBack.Click = () => runner.ChangeState(new HomeState(runner));
        view.ButtonCredits.Click = () => runner.ChangeState(new CreditsState(runner));
        view.ButtonSound.Click = () => { stats.hasTurnedOffSoundEffects = !stats.hasTurnedOffSoundEffects; SaveAndApply(); };
        view.ButtonMusic.Click = () => { stats.hasTurnedOffMusic = !stats.hasTurnedOffMusic; SaveAndApply(); };
        view.ButtonRecord.Click = () => { stats.hasTurnedOffRecording = !stats.hasTurnedOffRecording; SaveAndApply(); };
        view.ButtonRegion.Click = SelectRegion;
        view.textStats.text = stats.GetStatsString();
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewSelectRegion>();
        runner.viewManager.RemoveFromActiveViews<ViewSettings>();
    }

    private void SaveAndApply()
    {
        runner.session.localPlayerStats.Save();
        ApplyMutes(runner.session.localPlayerStats);
    }

    private void SelectRegion()
    {
        ViewSelectRegion regions = runner.viewManager.AddToActiveViews<ViewSelectRegion>();
        if (regions == null)
        {
            return;
        }
        view.inputEnabled = false;
        regions.OnRegionSelected = region =>
        {
            runner.session.localPlayerStats.viewSelectRegion = region.ToString();
            runner.session.localPlayerStats.Save();
            view.textStats.text = runner.session.localPlayerStats.GetStatsString();
            view.inputEnabled = true;
            runner.viewManager.RemoveFromActiveViews<ViewSelectRegion>();
        };
    }
}

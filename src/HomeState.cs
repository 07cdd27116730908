using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// The home menu: its buttons lead to Solo, Multi, character select, the about page and Settings.
/// It shows the player's name, avatar and skill belt, and plays the menu music.
/// </summary>
public class HomeState : ApplicationState
{
    private const string AboutUrl = "https://en.wikipedia.org/wiki/Taekwondo";

    private ApplicationRunner runner;
    private int oldRank;
    private ViewHome home;

    /// <summary>
    /// oldRank, when given, is the skill the belt animates from up to the profile's (as after a
    /// match); the menu takes no input while it does.
    /// </summary>
    public HomeState(ApplicationRunner runner, int oldRank = -1)
    {
        this.runner = runner;
        this.oldRank = oldRank;
    }

    public override void OnBegin()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        runner.viewManager.AddToActiveViews<ViewHomeBackground>();
        ViewHome3d home3d = runner.viewManager.AddToActiveViews<ViewHome3d>();
        if (home3d != null)
        {
            home3d.SetupAvatar(stats.avatar);
        }
        home = runner.viewManager.AddToActiveViews<ViewHome>();
        if (home != null)
        {
            home.SetNavigationButtons(
                () => runner.ChangeState(new SoloState(runner)),
                () => runner.ChangeState(new MultiState(runner)),
                () => runner.ChangeState(new SelectCharacterState(runner)),
                () => Application.OpenURL(AboutUrl),
                () => runner.ChangeState(new SettingsState(runner)));
            home.SetPlayerName(stats.name);
            home.SetTextVersion(Application.version);
            if (!stats.hasCompletedTutorial)
            {
                home.HighlightTutorial();
            }
            else if (!stats.hasSeenLobbyGuide)
            {
                home.HighlightLobbyMode();
            }
            else
            {
                home.HighlightNothing();
            }
            home.UpdateSkillBelt(oldRank < 0 ? stats.rank : oldRank, stats.rank, stats.beltMax);
        }
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_MENU_MUSIC, AudioHandler.DEFINITION_PLAY_MENU_MUSIC);
    }

    public override void OnUpdate()
    {
        if (home != null)
        {
            home.inputEnabled = !home.IsSkillBeltAnimating();
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewHome>();
        runner.viewManager.RemoveFromActiveViews<ViewHome3d>();
        runner.viewManager.RemoveFromActiveViews<ViewHomeBackground>();
    }
}

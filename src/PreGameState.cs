using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// The line-up before a fight: both fighters' names, belts and avatars on ViewPreGame and
/// ViewPreGameBackground, then the VS animation, and after VS_SECONDS the fight. Without the
/// screens (no scene holds them) it waits.
/// </summary>
public class PreGameState : ApplicationState
{
    public const float VS_SECONDS = 3f;

    private ApplicationRunner runner;
    private FightSetup setup;
    private float left = VS_SECONDS;
    private bool shown;

    public PreGameState(ApplicationRunner runner, FightSetup setup)
    {
        this.runner = runner;
        this.setup = setup;
    }

    public override void OnBegin()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        ViewPreGame view = runner.viewManager.AddToActiveViews<ViewPreGame>();
        ViewPreGameBackground background = runner.viewManager.AddToActiveViews<ViewPreGameBackground>();
        if (view == null || background == null)
        {
            return;
        }
        shown = true;
        view.SetButtonBack(null);
        view.SetPlayerTexts(stats.name, stats.rank);
        view.SetOpponentTexts(setup.opponentName, setup.opponentRank);
        background.ShowPlayerAvatar(stats.avatar);
        background.ShowOpponentAvatar(setup.opponentAvatar, !setup.isMulti);
        view.StartVSAnimation();
    }

    public override void OnUpdate()
    {
        if (shown && (left -= Time.deltaTime) <= 0)
        {
            runner.ChangeState(new FightState(runner, setup));
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewPreGame>();
        runner.viewManager.RemoveFromActiveViews<ViewPreGameBackground>();
    }
}

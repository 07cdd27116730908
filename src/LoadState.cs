using Hello;
using Hello.ApplicationStateMachine;

/// <summary>
/// The loading screen the boot shows; the first frame after the boot goes on to Home, or on the
/// very first boot straight into the tutorial fight against the first Dojang opponent.
/// </summary>
public class LoadState : ApplicationState
{
    private ApplicationRunner runner;

    public LoadState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    public override void OnBegin()
    {
        ViewLoad view = runner.viewManager.AddToActiveViews<ViewLoad>();
        if (view != null)
        {
            view.SetState(ViewLoad.LoadState.Loading);
        }
    }

    public override void OnUpdate()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        if (stats.hasPlayerFirstBoot)
        {
            runner.ChangeState(new HomeState(runner));
            return;
        }
        stats.hasPlayerFirstBoot = true;
        stats.Save();
        OpponentDefinition tutor = OpponentDatabase.Instance.Opponents.FindAll(x => x.isInDojan)[0];
        runner.ChangeState(new PreGameState(runner, new FightSetup(Arena.Dojang, tutor) { isTutorial = true, isFirstBoot = true }));
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewLoad>();
    }
}

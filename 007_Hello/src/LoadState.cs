using Hello.ApplicationStateMachine;

/// <summary>
/// The loading screen the boot shows; the first frame after the boot goes on to Home.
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
        runner.ChangeState(new HomeState(runner));
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewLoad>();
    }
}

using Hello.ApplicationStateMachine;

/// <summary>
/// Name entry: the name typed is saved in the profile (an empty one, as from a cancel, keeps the
/// old); then Home.
/// </summary>
public class ChangeNameState : ApplicationState
{
    private ApplicationRunner runner;

    public ChangeNameState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    public override void OnBegin()
    {
        ViewChangeName view = runner.viewManager.AddToActiveViews<ViewChangeName>();
        if (view == null)
        {
            return;
        }
        view.BeginInput(name =>
        {
            if (!string.IsNullOrEmpty(name))
            {
                runner.session.localPlayerStats.name = name;
                runner.session.localPlayerStats.Save();
            }
            runner.ChangeState(new HomeState(runner));
        });
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewChangeName>();
    }
}

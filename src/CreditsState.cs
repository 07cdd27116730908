/*
 * Shows the credits as an application state. It replays the credit animation from the start and
 * points the back button at Settings, and the view is removed when the state ends.
 */
using Hello.ApplicationStateMachine;

/// <summary>
/// The credits roll; back leads to Settings.
/// </summary>
public class CreditsState : ApplicationState
{
    private ApplicationRunner runner;

    public CreditsState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    public override void OnBegin()
    {
        ViewCredits view = runner.viewManager.AddToActiveViews<ViewCredits>();
        // If no view comes back, neither the button nor the animation is set up.
        if (view == null)
        {
            return;
        }
        view.buttonBack.Click = () => runner.ChangeState(new SettingsState(runner));
        if (view.creditAnimation != null)
        {
            view.creditAnimation.PlayFromStart();
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewCredits>();
    }
}

using Hello.ApplicationStateMachine;

public class HomeState : ApplicationState
{
    private ApplicationRunner runner;

    public HomeState(ApplicationRunner runner)
    {
        this.runner = runner;
    }
}

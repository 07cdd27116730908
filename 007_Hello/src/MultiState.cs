using Hello.ApplicationStateMachine;

public class MultiState : ApplicationState
{
    private ApplicationRunner runner;

    public MultiState(ApplicationRunner runner)
    {
        this.runner = runner;
    }
}

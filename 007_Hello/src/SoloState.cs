using Hello.ApplicationStateMachine;

public class SoloState : ApplicationState
{
    private ApplicationRunner runner;

    public SoloState(ApplicationRunner runner)
    {
        this.runner = runner;
    }
}

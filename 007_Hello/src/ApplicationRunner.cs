using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// The Boot scene's root: holds what the states share and runs the current state every frame.
/// </summary>
public class ApplicationRunner : MonoBehaviour
{
    public ApplicationSession session;
    public ViewManager viewManager;
    private ApplicationStateHandler<ApplicationState> stateHandler = new ApplicationStateHandler<ApplicationState>();

    public void ChangeState(ApplicationState state)
    {
        stateHandler.ChangeState(state);
    }

    void Update()
    {
        stateHandler.Update();
    }
}

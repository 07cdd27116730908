using System.Collections;
using Hello.ApplicationStateMachine;

/// <summary>
/// Name entry: the name typed is saved in the profile (an empty one, as from a cancel, keeps the
/// old); then Home. A player who has signed in to the lobby before (the profile has a network
/// token) first renames the lobby account, as MultiState names it, so that it stays theirs; while
/// that runs, and after a refusal or no answer, ViewChangeName shows the status, the old name
/// stays and the player can type again.
/// </summary>
public class ChangeNameState : ApplicationState
{
    private ApplicationRunner runner;
    private ViewChangeName view;

    public ChangeNameState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    private LocalPlayerStats stats
    {
        get { return runner.session.localPlayerStats; }
    }

    public override void OnBegin()
    {
        view = runner.viewManager.AddToActiveViews<ViewChangeName>();
        if (view == null)
        {
            return;
        }
        view.BeginInput(OnName);
    }

    private void OnName(string name)
    {
        ServiceClient2 client = SingletonObject<ServiceClient2>.Instance;
        if (client && !string.IsNullOrEmpty(name) && name != stats.name && !string.IsNullOrEmpty(stats.networkToken))
        {
            runner.StartCoroutine(Rename(client, name));
            return;
        }
        if (!string.IsNullOrEmpty(name))
        {
            stats.name = name;
            stats.Save();
        }
        runner.ChangeState(new HomeState(runner));
    }

    private IEnumerator Rename(ServiceClient2 client, string name)
    {
        NameIdSerializer oldId = new NameIdSerializer(), newId = new NameIdSerializer();
        oldId.GenerateForThisDevice(stats.name);
        newId.GenerateForThisDevice(name);
        string refusal = Globalizer.GetLocalizedPhrase("connection.failed");
        bool renamed = false;
        view.SetStatus(Globalizer.GetLocalizedPhrase("viewload.connecting"));
        yield return client.AuthenticateWithNewName(oldId.data, newId.data, stats.networkToken, error => refusal = error, username => renamed = true);
        if (renamed)
        {
            stats.name = name;
            stats.Save();
            runner.ChangeState(new HomeState(runner));
        }
        else
        {
            view.SetStatus(refusal);
            view.BeginInput(OnName);
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewChangeName>();
    }
}

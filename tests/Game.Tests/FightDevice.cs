using System;
using System.IO;
using UnityEngine;

/// <summary>
/// A lobby device running the game's own flow on the screens of Screens.Build, with a profile of
/// its own (premium, a region chosen) so that Multi goes straight to sign-in and matchmaking; the
/// fight is played from the HUD as FightTests.Touch plays. The transport sends at most every 50 ms,
/// which bounds how far ahead of real time a networked game can run, so on these devices a round
/// lasts 10 s instead of 60.
/// </summary>
public class FightDevice : LobbyDevice
{
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    private readonly ApplicationRunner runner;
    private int frame;

    public FightDevice()
    {
        PlayerPrefs.FilePath = prefsFile;
        tkd.ArenaSim.ARENA_FRAMES = 600;
        runner = Screens.Build();
        runner.session.hasPremium = true;
        runner.session.localPlayerStats.viewSelectRegion = "Europe";
    }

    /// <summary>
    /// The runner's client, which the game signs in with.
    /// </summary>
    public new ServiceClient2 Client
    {
        get { return SingletonObject<ServiceClient2>.Instance; }
    }

    public LocalPlayerStats Saved
    {
        get { return LocalPlayerStats.Load(); }
    }

    public bool Stalling
    {
        get
        {
            TkdGameRunner fight = UnityEngine.Object.FindObjectOfType<TkdGameRunner>();
            return fight != null && fight.game.Stalling;
        }
    }

    public unsafe string Phase
    {
        get
        {
            TkdGameRunner fight = UnityEngine.Object.FindObjectOfType<TkdGameRunner>();
            return fight == null ? null : fight.game.ConfirmedState.State->PhaseSimulated.ToString();
        }
    }

    /// <summary>
    /// Clicks OK on ViewDisconnected if it shows, and says whether it did.
    /// </summary>
    public bool ConfirmDisconnected()
    {
        ViewDisconnected view = Resources.FindObjectsOfTypeAll<ViewDisconnected>()[0];
        bool shown = view.gameObject.activeSelf;
        if (shown)
        {
            ViewTree.Click(view, "ButtonOK");
        }
        return shown;
    }

    /// <summary>
    /// The scores ViewResult shows, by player index; null until it shows.
    /// </summary>
    public string Scores
    {
        get
        {
            ViewResult view = Resources.FindObjectsOfTypeAll<ViewResult>()[0];
            return view.gameObject.activeSelf ? view.GetElement<tk2dTextMesh>("*/Player0/GameScore").text + "-" + view.GetElement<tk2dTextMesh>("*/Player1/GameScore").text : null;
        }
    }

    public void Multi(string name)
    {
        runner.session.localPlayerStats.name = name;
        runner.ChangeState(new MultiState(runner));
    }

    /// <summary>
    /// Types the name on ViewChangeName; Frame runs the rename.
    /// </summary>
    public void Rename(string name)
    {
        runner.ChangeState(new ChangeNameState(runner));
        TouchScreenKeyboard.opened.text = name;
        TouchScreenKeyboard.opened.done = true;
    }

    public string NameStatus
    {
        get { return Resources.FindObjectsOfTypeAll<ViewChangeName>()[0].GetElement<tk2dTextMesh>("*/TextStatus").text; }
    }

    public bool AtHome
    {
        get { return runner.currentState is HomeState; }
    }

    /// <summary>
    /// The name id this device signs in under with that name.
    /// </summary>
    public string NameId(string name)
    {
        NameIdSerializer id = new NameIdSerializer();
        id.GenerateForThisDevice(name);
        return id.data;
    }

    public void Play(float deltaTime, bool kick)
    {
        FightTests.Touch(frame++, kick);
        EngineLoop.Step(deltaTime);
    }

    public new void Close()
    {
        base.Close();
        File.Delete(prefsFile);
    }
}

using System;
using Hello.ApplicationStateMachine;

/// <summary>
/// Single player: ViewSelectTournament's three buttons lead to training in the Dojang
/// (ViewSelectDojanOpponent), where the first opponent is the tutorial, told first how to fight
/// (ViewStoryPopup), and to the arenas of
/// tournament 1 and 2 (ViewSelectTournament1 and 2). An arena's saved tournament goes on, or a new
/// one is drawn from its pool; either way the user's next opponent comes to PreGame. Back leads
/// Home. After a fight it reopens the picker the fight was chosen on. Without the screens (no
/// scene holds them) it waits.
/// </summary>
public class SoloState : ApplicationState
{
    public const int TOURNAMENT_ENTRANTS = 8;

    private ApplicationRunner runner;
    private FightSetup last;
    private Action hide;

    public SoloState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    public SoloState(ApplicationRunner runner, FightSetup last) : this(runner)
    {
        this.last = last;
    }

    private LocalPlayerStats stats
    {
        get { return runner.session.localPlayerStats; }
    }

    public override void OnBegin()
    {
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_MENU_MUSIC, AudioHandler.DEFINITION_PLAY_MENU_MUSIC);
        if (last == null)
        {
            ShowStages();
        }
        else if (last.picker == null)
        {
            ShowDojang();
        }
        else
        {
            ShowTournament(last.tournamentId);
        }
    }

    public override void OnEnd()
    {
        hide();
    }

    private T Show<T>() where T : View
    {
        if (hide != null)
        {
            hide();
        }
        hide = () => runner.viewManager.RemoveFromActiveViews<T>();
        return runner.viewManager.AddToActiveViews<T>();
    }

    private void ShowStages()
    {
        ViewSelectTournament view = Show<ViewSelectTournament>();
        if (view == null)
        {
            return;
        }
        view.Setup(runner.session);
        foreach (Button button in view.buttonsSelect)
        {
            // Setup locks these once per view; Manchester may have been unlocked since.
            if (button is TournamentButton && stats.GetIsArenaUnlocked(Arena.Manchester))
            {
                ((TournamentButton)button).isLocked = false;
            }
        }
        view.buttonBack.Click = () => runner.ChangeState(new HomeState(runner));
        OnClick(view.buttonsSelect[0], ShowDojang);
        OnClick(view.buttonsSelect[1], () => ShowTournament(1));
        OnClick(view.buttonsSelect[2], () => ShowTournament(2));
    }

    private void ShowDojang()
    {
        ViewSelectDojanOpponent view = Show<ViewSelectDojanOpponent>();
        view.EnableDojanSelectOpponentButtons();
        view.buttonBack.Click = ShowStages;
        view.ClickedOpponent = opponent =>
        {
            FightSetup setup = new FightSetup(Arena.Dojang, opponent) { isTutorial = opponent == view.dojanOpponents[0] };
            if (setup.isTutorial)
            {
                ViewStoryPopup.ShowPopup<ViewStoryPopup>(runner.viewManager, view, "tutorial.title", "tutorial.bread", "ok",
                    () => runner.ChangeState(new PreGameState(runner, setup)));
            }
            else
            {
                runner.ChangeState(new PreGameState(runner, setup));
            }
        };
    }

    /// <summary>
    /// Coming back from a won tournament, the arena it unlocked opens (playing its unlock animation,
    /// if it has one) and, the first time the whole tournament is won, the picker plays WinGame.
    /// </summary>
    private void ShowTournament(int id)
    {
        ViewSelectTournament1 view = id == 1 ? Show<ViewSelectTournament1>() : Show<ViewSelectTournament2>();
        view.Setup(runner.session);
        view.buttonBack.Click = ShowStages;
        foreach (Button button in view.buttonsSelect)
        {
            ArenaButton arenaButton = (ArenaButton)button;
            OnClick(button, () => StartTournament(arenaButton.arena, view));
            if (last != null && last.unlocked == arenaButton.arena)
            {
                arenaButton.isLocked = false;
                if (arenaButton.unlockAnimation != null)
                {
                    arenaButton.unlockAnimation.PlayFromStart();
                    AudioInterface.PlaySound(view.SoundUnlockTournament);
                }
            }
        }
        if (stats.GetWonTournament(id) && !stats.GetHasPlayedWonTournament(id) && view.winGame != null)
        {
            view.winGame.PlayFromStart();
            stats.SetHasPlayedWonTournament(id, true);
            stats.Save();
        }
        last = null;
    }

    private void StartTournament(Arena arena, ViewSelectTournament1 picker)
    {
        OpponentDefinition user = stats.GetUserAvatarDefinition();
        Tournament tournament = Tournament.Load(arena, user);
        if (!tournament.isInProgress)
        {
            tournament.CreateNewTournament(OpponentDatabase.Instance.GetRandomAndUser(arena, TOURNAMENT_ENTRANTS, user));
            tournament.Save();
        }
        runner.ChangeState(new PreGameState(runner,
            new FightSetup(arena, tournament.GetNextMatchOpponent()) { tournament = tournament, picker = picker }));
    }

    /// <summary>
    /// A locked button rattles instead.
    /// </summary>
    private static void OnClick(Button button, Action action)
    {
        LockButton lockButton = button as LockButton;
        button.Click = () =>
        {
            if (lockButton != null && lockButton.isLocked)
            {
                lockButton.rattleLockAnimation.PlayFromStart();
                AudioInterface.PlaySound(AudioHandler.GUI_TOURNAMENT_LOCKED);
            }
            else
            {
                AudioInterface.PlaySound(AudioHandler.GUI_CONFIRM);
                action();
            }
        };
    }
}

using System;
using Hello.ApplicationStateMachine;

/// <summary>
/// After a fight: records the win or loss in the profile (and in multiplayer the rank the service
/// reports), moves the tournament on (a won tournament unlocks the picker's next arena) or ends
/// it, and shows ViewResult with the score, a walkover's X and the skill belt. OK leads to the belt
/// ceremony when the belt rose past the best one reached, and then back to the picker of a solo
/// fight, or Home, whose belt moves from the old rank.
/// </summary>
public class ResultState : ApplicationState
{
    private ApplicationRunner runner;
    private FightSetup setup;
    private int[] scores;
    private bool walkover;

    public ResultState(ApplicationRunner runner, FightSetup setup, int[] scores, bool walkover)
    {
        this.runner = runner;
        this.setup = setup;
        this.scores = scores;
        this.walkover = walkover;
    }

    public override void OnBegin()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        int local = setup.localPlayer;
        bool won = walkover || scores[local] > scores[1 - local];
        int oldRank = stats.rank;
        int oldBeltMax = stats.beltMax;
        if (setup.isMulti)
        {
            RecordMulti(stats, won);
        }
        else if (won)
        {
            stats.wonSinglePlayer++;
        }
        else
        {
            stats.lostSinglePlayer++;
        }
        if (setup.isTutorial && won)
        {
            stats.hasCompletedTutorial = true;
            GoogleAnalyticsTkd.TutorialComplete();
        }
        if (setup.tournament != null)
        {
            SettleTournament(stats, won);
        }
        GoogleAnalyticsTkd.MatchStats(setup.isMulti, won, "Score", scores[local]);
        stats.belt = BeltInfo.GetBelt(stats.rank);
        stats.beltMax = Math.Max(stats.beltMax, stats.belt);
        stats.Save();

        ApplicationState next = setup.isMulti ? (ApplicationState)new HomeState(runner, oldRank) : new SoloState(runner, setup);
        if (stats.beltMax > oldBeltMax)
        {
            next = new BeltCeremonyState(runner, stats.beltMax, next);
        }
        ViewResult view = runner.viewManager.AddToActiveViews<ViewResult>();
        view.Begin();
        view.SetGameScore(scores[0].ToString(), scores[1].ToString());
        if (walkover)
        {
            view.SetWalkoverMode(1 - local);
        }
        else
        {
            view.SetNormalMode();
        }
        view.PlayAnimation(() =>
        {
            view.UpdateSkillBelt(oldRank, stats.rank, oldBeltMax);
            Action ok = () =>
            {
                view.End();
                runner.ChangeState(next);
            };
            if (setup.isMulti)
            {
                view.SetOkButton(ok);
            }
            else
            {
                view.SetOkDojanButton(ok);
            }
        }, won);
    }

    /// <summary>
    /// The match against this opponent's device is counted, and the rank is the one the service
    /// reports.
    /// </summary>
    private void RecordMulti(LocalPlayerStats stats, bool won)
    {
        if (won)
        {
            stats.wonMultiPlayer++;
        }
        else
        {
            stats.lostMultiPlayer++;
        }
        stats.increasePlayedMatchesWithOpponent(setup.opponentId);
        ServiceClient2 client = SingletonObject<ServiceClient2>.Instance;
        if (client && client.Rank > 0)
        {
            stats.rank = client.Rank;
        }
    }

    /// <summary>
    /// A win advances the bracket; winning its final unlocks the next arena on the picker, or wins
    /// the picker's tournament from its last arena. A loss ends the tournament: the next pick at
    /// this arena starts a new one.
    /// </summary>
    private void SettleTournament(LocalPlayerStats stats, bool won)
    {
        Tournament tournament = setup.tournament;
        if (!won)
        {
            GoogleAnalyticsTkd.TournamentEliminated(setup.arena);
            new Tournament(setup.arena).Save();
            return;
        }
        tournament.SetMatchWonByUserAndSimulateRest();
        tournament.Save();
        if (!tournament.isWon)
        {
            return;
        }
        GoogleAnalyticsTkd.TournamentChampion(setup.arena);
        Button[] buttons = setup.picker.buttonsSelect;
        int index = Array.FindIndex(buttons, b => b is ArenaButton && ((ArenaButton)b).arena == setup.arena);
        ArenaButton nextButton = index + 1 < buttons.Length ? buttons[index + 1] as ArenaButton : null;
        if (nextButton == null)
        {
            stats.SetWonTournament(setup.tournamentId, true);
        }
        else if (!stats.GetIsArenaUnlocked(nextButton.arena))
        {
            stats.Unlock(nextButton.arena, true);
            setup.unlocked = nextButton.arena;
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewResult>();
    }
}

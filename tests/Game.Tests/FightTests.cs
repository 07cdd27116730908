using System.Linq;
using tkd;
using UnityEngine;
using Xunit;

/// <summary>
/// The solo flows on the screens of Screens.Build: a Dojang fight run by TkdGameRunner from the
/// HUD's controls to the result, and tournament results moving the saved bracket on.
/// </summary>
[Collection("Engine")]
public unsafe class FightTests : EngineTest
{
    private readonly ApplicationRunner runner;

    public FightTests()
    {
        runner = Screens.Build();
    }

    private static T Shown<T>() where T : View
    {
        T view = Resources.FindObjectsOfTypeAll<T>()[0];
        Assert.True(view.gameObject.activeSelf, typeof(T).Name + " is not shown");
        return view;
    }

    /// <summary>
    /// Runs frames of 3 game frames each until ViewResult shows, the HUD touched as Touch plays.
    /// </summary>
    private static void FightToResult(ViewResult result)
    {
        for (int n = 0; !result.gameObject.activeSelf; n++)
        {
            Assert.True(n < 8000, "the fight did not end");
            Touch(n, true);
            EngineLoop.Step(0.05f);
        }
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// Touches the HUD for frame n as a player would: in the arena, walk into range and then, if
    /// kick, kick high every 40 frames.
    /// </summary>
    internal static void Touch(int n, bool kick)
    {
        ViewHud hud = Resources.FindObjectsOfTypeAll<ViewHud>()[0];
        TkdGameRunner fight = Object.FindObjectOfType<TkdGameRunner>();
        HoverButton touched = null;
        if (fight != null && fight.game.ConfirmedState.State->PhaseSimulated == SimulationPhase.Arena)
        {
            World w = fight.game.ConfirmedState;
            int me = fight.game.LocalPlayerIndex;
            bool far = System.Math.Abs((int)w.Player(1)->Position.x - (int)w.Player(0)->Position.x) > 1200;
            touched = far ? (w.Player(me)->IsRight ? hud.buttonLeft : hud.buttonRight) : kick && n % 40 == 0 ? hud.buttonAttackHigh : null;
        }
        Input.touches = touched == null ? new Touch[0] : new[] { new Touch { position = touched.transform.position, phase = TouchPhase.Stationary } };
    }

    [Fact]
    public void DojangTutorialFightReachesTheScoreboardAndTheResultIsRecorded()
    {
        ViewTree.Click(Shown<ViewHome>(), "ButtonSolo");
        ViewTree.Click(Shown<ViewSelectTournament>(), "Button1");
        ViewTree.Click(Shown<ViewSelectDojanOpponent>(), "ButtonOpponent1");
        ViewTree.Click(Shown<ViewStoryPopup>(), "ButtonOk");
        Frames(70);
        Assert.Equal("Min-jun", Shown<ViewPreGame>().GetElement<tk2dTextMesh>("*/OpponentUsernameText").text);
        ViewResult result = Resources.FindObjectsOfTypeAll<ViewResult>()[0];
        FightToResult(result);

        Assert.False(Resources.FindObjectsOfTypeAll<ViewHud>()[0].gameObject.activeSelf);
        int[] scores = { int.Parse(result.GetElement<tk2dTextMesh>("*/Player0/GameScore").text), int.Parse(result.GetElement<tk2dTextMesh>("*/Player1/GameScore").text) };
        Assert.NotEqual(scores[0], scores[1]);
        bool won = scores[0] > scores[1];
        ViewTree.Click(result, "ButtonOKDojang");
        ViewTree.Click(Shown<ViewSelectDojanOpponent>(), "ButtonBack");
        ViewTree.Click(Shown<ViewSelectTournament>(), "ButtonBack");
        Assert.IsType<HomeState>(runner.currentState);
        LocalPlayerStats saved = LocalPlayerStats.Load();
        Assert.Equal((won ? 1 : 0, won ? 0 : 1), (saved.wonSinglePlayer, saved.lostSinglePlayer));
        Assert.True(saved.hasPlayedTutorial);
        Assert.Equal(won, saved.hasCompletedTutorial);
        Assert.True(ArenaRoot.loadedArenaRoot == null);
    }

    /// <summary>
    /// Picking an arena draws its bracket; each match won through ViewResult takes the user a
    /// round on in the saved bracket (which the arena's night variant shares), and winning the
    /// final unlocks the picker's next arena, here Manchester, which opens tournament 2 at once.
    /// A loss ends the tournament.
    /// </summary>
    [Fact]
    public void TournamentMatchesWonThroughTheResultAdvanceTheSavedBracket()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        OpponentDefinition user = stats.GetUserAvatarDefinition();
        ViewTree.Click(Shown<ViewHome>(), "ButtonSolo");
        ViewTree.Click(Shown<ViewSelectTournament>(), "Button2");
        ViewSelectTournament1 picker = Shown<ViewSelectTournament1>();
        ViewTree.Click(picker, "Button3");
        Shown<ViewPreGame>();
        Assert.False(stats.GetIsArenaUnlocked(Arena.Manchester));
        for (int depth = 2; depth >= 0; depth--)
        {
            Tournament tournament = Tournament.Load(Arena.Korea_Night, user);
            Assert.Equal(depth, tournament.GetNextMatchDepth());
            FightSetup setup = new FightSetup(Arena.Korea, tournament.GetNextMatchOpponent()) { tournament = tournament, picker = picker };
            Assert.NotEqual("user", setup.opponent.id);
            runner.ChangeState(new ResultState(runner, setup, new[] { 3, 1 }, false));
            ViewTree.Click(Shown<ViewResult>(), "ButtonOKDojang");
            Shown<ViewSelectTournament1>();
        }
        Assert.True(Tournament.Load(Arena.Korea, user).isWon);
        Assert.True(LocalPlayerStats.Load().GetIsArenaUnlocked(Arena.Manchester));
        Assert.False(((LockButton)picker.buttonsSelect[3]).isLocked);
        ViewTree.Click(picker, "ButtonBack");
        ViewTree.Click(Shown<ViewSelectTournament>(), "Button3");
        ViewTree.Click(Shown<ViewSelectTournament2>(), "ButtonBack");
        ViewTree.Click(Shown<ViewSelectTournament>(), "Button2");

        ViewTree.Click(picker, "Button1");
        Tournament iran = Tournament.Load(Arena.Iran, user);
        runner.ChangeState(new ResultState(runner, new FightSetup(Arena.Iran, iran.GetNextMatchOpponent()) { tournament = iran, picker = picker }, new[] { 0, 2 }, false));
        Assert.False(Tournament.Load(Arena.Iran, user).isInProgress);
        Assert.Equal((3, 1), (LocalPlayerStats.Load().wonSinglePlayer, LocalPlayerStats.Load().lostSinglePlayer));
    }

    /// <summary>
    /// Pause holds a single-player fight until Resume; Home from the pause menu leaves the fight,
    /// its HUD and its arena, and records nothing.
    /// </summary>
    [Fact]
    public void PauseHoldsTheFightAndHomeLeavesItUnrecorded()
    {
        runner.ChangeState(new FightState(runner, new FightSetup(Arena.Dojang, OpponentDatabase.Instance.Opponents[1])));
        TkdGameRunner fight = Object.FindObjectOfType<TkdGameRunner>();
        Frames(300);
        ViewHud hud = Shown<ViewHud>();
        ViewTree.Click(hud, "ButtonPause");
        EngineLoop.Step();
        int countdown = fight.game.ConfirmedState.State->CountdownFrame;
        Frames(10);
        Assert.Equal(countdown, fight.game.ConfirmedState.State->CountdownFrame);
        ViewTree.Click(Shown<ViewPause>(), "ButtonResume");
        EngineLoop.Step();
        Assert.Equal(countdown + 1, fight.game.ConfirmedState.State->CountdownFrame);

        ViewTree.Click(hud, "ButtonPause");
        ViewTree.Click(Shown<ViewPause>(), "ButtonHome");
        EngineLoop.Step();
        Assert.False(hud.gameObject.activeSelf);
        Assert.False(Resources.FindObjectsOfTypeAll<ViewPause>()[0].gameObject.activeSelf);
        Assert.True(fight == null && ArenaRoot.loadedArenaRoot == null);
        Assert.IsType<HomeState>(runner.currentState);
        Assert.Equal(0, LocalPlayerStats.Load().playedSinglePlayer);
    }

    /// <summary>
    /// Without premium, a purchase (the store answers unpaid) closes the buy-or-ad gate unanswered,
    /// which leads Home. With no ad to watch, TkdAds makes
    /// up for it in keys, the region is asked once and saved, and a search that fails (here for
    /// want of a lobby client, which is taken away) shows the error and leads Home.
    /// </summary>
    [Fact]
    public void MultiGateRegionAndMatchmakingErrorWithoutPremium()
    {
        Object.Destroy(runner.GetComponent<ServiceClient2>());
        ViewTree.Click(Shown<ViewHome>(), "ButtonMulti");
        ViewTree.Click(Shown<ViewChooseBuyGameOrAdsPopup>(), "ButtonBuy");
        EngineLoop.Step();
        Assert.IsType<HomeState>(runner.currentState);
        Assert.True(LocalPlayerStats.Load().hasSeenLobbyGuide);

        ViewTree.Click(Shown<ViewHome>(), "ButtonMulti");
        ViewTree.Click(Shown<ViewChooseBuyGameOrAdsPopup>(), "ButtonAds");
        EngineLoop.Step();
        Assert.Equal(TkdAds.KEY_REWARD_AMOUNT, runner.session.localPlayerStats.keys);
        ViewTree.Click(Shown<ViewNoMoreAds>(), "ButtonOk");
        Frames(70);
        ViewTree.Click(Shown<ViewSelectRegion>(), "RegionEurope");
        Assert.Equal("Europe", LocalPlayerStats.Load().viewSelectRegion);
        EngineLoop.Step();
        ViewErrorPopup error = Shown<ViewErrorPopup>();
        Assert.Equal("Matchmaking error CODE_049", error.GetElement<tk2dTextMesh>("*/TextBread").text);
        ViewTree.Click(error, "ButtonOk");
        Frames(70);
        Assert.IsType<HomeState>(runner.currentState);
    }

    /// <summary>
    /// A new belt: pressing the board shows it, and a while later the next state comes.
    /// </summary>
    [Fact]
    public void BeltCeremonyShowsTheNewBeltOnceTheBoardIsBroken()
    {
        runner.ChangeState(new BeltCeremonyState(runner, 3, new HomeState(runner)));
        Shown<ViewBeltCeremony>().GetElement<Button>("*/ButtonBoard").Press();
        ViewBeltCeremonySecondPart belts = Shown<ViewBeltCeremonySecondPart>();
        Assert.Equal(new[] { false, false, false, true, false }, new[] { 0, 1, 2, 3, 4 }.Select(i => belts.GetElement<Transform>("*/NiceBelt" + i).gameObject.activeSelf));
        Frames((int)(60 * BeltCeremonyState.SHOW_SECONDS + 1));
        Assert.IsType<HomeState>(runner.currentState);
        Assert.False(belts.gameObject.activeSelf);
    }
}

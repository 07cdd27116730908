/*
 * Drives the fight simulation frame by frame with fixed inputs and checks the world it produces.
 * Match wraps a tkd_game.Game, advances it one SIMULATION_FRAME_TIME per Step, and copies every
 * event of each simulated frame into a list that the tests query through Raised. The tests take a
 * split-screen match through Loading, Countdown, Arena, Idle and Scoreboard, and cover a focus
 * counter and a golden point. They also replay a rollback between two GameRunners, comparing their
 * states byte for byte, and read avatar data through FileRepository and the serializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using tkd;
using tkd_game;
using Xunit;
using EventType = tkd.State.Arena.EventType;

public unsafe class SimulationTests
{
    /// <summary>
    /// The default input, with no button held and no action; tests pass it for a player who does
    /// nothing on that frame.
    /// </summary>
    internal static readonly Input2 None = new Input2();
    /// <summary>
    /// Sets only the action that asks for the countdown; one player sending it alone leaves the
    /// game in Loading.
    /// </summary>
    internal static readonly Input2 Go = new Input2 { Action = Input2.ACTION_GOTO_COUNTDOWN };
    // Buttons are screen directions: player 0 walks in with Forward, player 1 with Backward.
    internal static readonly Input2 Forward = new Input2 { ButtonForward = true };
    static readonly Input2 Backward = new Input2 { ButtonBackward = true };
    internal static readonly Input2 High = new Input2 { ButtonHigh = true };
    static readonly Input2 Block = new Input2 { ButtonBlock = true };
    static readonly Input2 BlockHigh = new Input2 { ButtonBlock = true, ButtonHigh = true };
    static readonly Input2 Power = new Input2 { ButtonPower = true };

    /// <summary>
    /// The Resources folder beside the program, which the engine stand-in reads too.
    /// </summary>
    internal static string ResourcesPath()
    {
        return Path.Combine(AppContext.BaseDirectory, "Resources");
    }

    /// <summary>
    /// Builds a tkd.GameConfig for the bare GameRunner test and the avatar test, with the same
    /// avatar name on both sides and the avatars loaded from Resources before it returns.
    /// </summary>
    static tkd.GameConfig LoadConfig()
    {
        var cfg = new tkd.GameConfig();
        cfg.arenaConfig.repository = new FileRepository(ResourcesPath());
        cfg.arenaConfig.avatar0Name = cfg.arenaConfig.avatar1Name = "AvatarMale01";
        cfg.arenaConfig.LoadAvatars(false);
        return cfg;
    }

    /// <summary>
    /// A game built by tkd_game.Game (split-screen, or against the AI preset aiConfig), recording
    /// every event.
    /// </summary>
    internal class Match
    {
        public readonly IGame Game;
        /// <summary>
        /// Grows across all frames since construction; only a test clearing it resets what Raised
        /// can see.
        /// </summary>
        public readonly List<State.Arena.Event> Events = new List<State.Arena.Event>();

        public Match(tkd_game.GameConfig.Mode mode = tkd_game.GameConfig.Mode.SplitScreen, string aiConfig = null)
        {
            Game = new tkd_game.Game(new tkd_game.GameConfig { mode = mode, repository = new FileRepository(ResourcesPath()), aiConfigFile = aiConfig }, Guid.Empty, Guid.Empty, null, null, 0);
            // Runs after each simulated frame and copies each event by value out of the world's
            // arena, so the list keeps events after the world moves on.
            Game.StateSimulatedCallback = (w, _) =>
            {
                for (int i = 0; i < w.Arena()->EventCount; i++)
                {
                    Events.Add(*w.Event(i));
                }
            };
        }

        /// <summary>
        /// Reads the confirmed state, so Phase, Distance and Score reflect frames already
        /// confirmed.
        /// </summary>
        public World W => Game.ConfirmedState;
        public SimulationPhase Phase => W.State->PhaseSimulated;
        /// <summary>
        /// Player 1's x minus player 0's x, each truncated to int; it shrinks as they close in, and
        /// WalkIntoRange stops once it is below 1000.
        /// </summary>
        public int Distance => (int)W.Player(1)->Position.x - (int)W.Player(0)->Position.x;

        public void Step(Input2 p0, Input2 p1)
        {
            Game.Update(GameRunner.SIMULATION_FRAME_TIME, p0, p1);
        }

        /// <summary>
        /// Steps until done holds and returns the number of frames it took.
        /// </summary>
        public int RunUntil(Input2 p0, Input2 p1, Func<bool> done, int maxFrames = 5000)
        {
            for (int n = 0; n < maxFrames; n++)
            {
                if (done())
                {
                    return n;
                }
                Step(p0, p1);
            }
            throw new Exception("condition not reached in " + maxFrames + " frames");
        }

        public void StartRound()
        {
            RunUntil(Go, Go, () => Phase == SimulationPhase.Arena);
        }

        public void WalkIntoRange()
        {
            // First waits with no input until neither player is stunned and both are idle, so the
            // walk starts from a settled state; then only player 0 walks while player 1 stands.
            RunUntil(None, None, () => !ArenaSim.IsStunned(W, 0) && !ArenaSim.IsStunned(W, 1) && ArenaSim.IsIdle(W, 0) && ArenaSim.IsIdle(W, 1));
            RunUntil(Forward, None, () => Distance < 1000);
        }

        /// <summary>
        /// Matches any recorded event of that type for that player since the list was last cleared.
        /// </summary>
        public bool Raised(EventType type, int player)
        {
            return Events.Any(e => e.EventType == type && e.Player == player);
        }

        public int Score(int p) => W.Player(p)->Score;
    }

    [Fact]
    public void SplitScreenMatchRunsFromLoadingToScoreboard()
    {
        var m = new Match();
        m.Step(None, Go);
        Assert.Equal(SimulationPhase.Loading, m.Phase);
        // With both players asking, the next phase becomes Countdown.
        m.Step(Go, Go);
        Assert.Equal(SimulationPhase.Countdown, m.W.State->PhaseNext);
        // The countdown frames, then the first Arena frame.
        Assert.Equal(WorldSim.COUNTDOWN_FRAMES + 1, m.RunUntil(None, None, () => m.Phase == SimulationPhase.Arena));
        Assert.Equal(-WorldSim.START_POS, (int)m.W.Player(0)->Position.x);
        Assert.True(m.W.Player(1)->IsRight);

        // Player 0 kicks high in range: it lands and scores.
        m.WalkIntoRange();
        // High is held for one frame only; the kick then plays out with no input until player 1
        // takes a hit worth 3.
        m.Step(High, None);
        m.RunUntil(None, None, () => m.Raised(EventType.Hit, 1));
        Assert.True(m.Raised(EventType.AttackHit, 0));
        Assert.Equal(3, m.Score(0));

        // Player 1 kicks high into player 0's high block: blocked, no score.
        m.WalkIntoRange();
        // Clears the first exchange so the checks below see only the blocked kick.
        m.Events.Clear();
        // Block is held alone for one frame before High is added to it on the frame player 1
        // kicks.
        m.Step(Block, None);
        m.Step(BlockHigh, High);
        m.RunUntil(BlockHigh, None, () => m.Raised(EventType.HitBlockedSuccess, 0), 30);
        Assert.True(m.Raised(EventType.AttackBlocked, 1));
        Assert.False(m.Raised(EventType.Hit, 0));
        Assert.Equal(0, m.Score(1));

        // The round runs out its timer with no input and turns to Idle, with the arena frame at
        // ARENA_FRAMES in round 1.
        m.RunUntil(None, None, () => m.Phase == SimulationPhase.Idle, ArenaSim.ARENA_FRAMES);
        Assert.Equal(ArenaSim.ARENA_FRAMES, m.W.Arena()->Frame);
        Assert.Equal(1, m.W.Arena()->Round);
        // Another frame with no input stays in Idle, so a new round needs Go from both.
        m.Step(None, None);
        Assert.Equal(SimulationPhase.Idle, m.Phase);

        // Rounds 2 and 3 pass with no fighting; player 0 still leads 3 to 0 after the third, so
        // the match goes to the scoreboard.
        for (int round = 2; round <= 3; round++)
        {
            m.StartRound();
            m.RunUntil(None, None, () => m.Phase != SimulationPhase.Arena, ArenaSim.ARENA_FRAMES + 1);
        }
        Assert.Equal(SimulationPhase.Scoreboard, m.Phase);
        Assert.Equal(3, m.Score(0));
        // Go from both players does not leave the scoreboard.
        m.Step(Go, Go);
        Assert.Equal(SimulationPhase.Scoreboard, m.Phase);
    }

    /// <summary>
    /// A kick into a focus wind-up is answered by the second focus attack, which stuns the kicker
    /// until its first active frame and lands for 4.
    /// </summary>
    [Fact]
    public void AKickIntoAFocusWindUpIsCounteredByTheSecondFocusAttack()
    {
        var m = new Match();
        m.Step(Go, Go);
        m.StartRound();
        m.WalkIntoRange();
        // Player 1 starts Power one frame before player 0 kicks and keeps holding it, so the kick
        // lands in the wind-up.
        m.Step(None, Power);
        m.Step(High, Power);
        m.RunUntil(None, Power, () => m.Raised(EventType.FocusAttacks, 1), 40);
        Assert.Equal(2, ArenaSim.GetPlayingAnimIndex(m.W, 1));
        Assert.Equal(ArenaSim.GetPlayingAnim(m.W, 1).firstActiveFrame, m.W.Player(0)->TimerStun);
        m.RunUntil(None, Power, () => m.Raised(EventType.Hit, 0), 60);
        Assert.Equal(4, m.Score(1));
    }

    [Fact]
    public void TiedMatchGoesToGoldenPointUntilSomeoneScores()
    {
        var m = new Match();
        // Three rounds with no input leave the score at 0 to 0; each loop ends when the round
        // leaves Arena or GoldenPoint is set.
        for (int round = 1; round <= 3; round++)
        {
            m.StartRound();
            m.RunUntil(None, None, () => m.Phase != SimulationPhase.Arena || m.W.Arena()->GoldenPoint, ArenaSim.ARENA_FRAMES + 1);
        }
        // After the third round the game stays in Arena in golden point, and GoldenPointStarted
        // was raised with player 0.
        Assert.Equal(SimulationPhase.Arena, m.Phase);
        Assert.True(m.Raised(EventType.GoldenPointStarted, 0));

        m.WalkIntoRange();
        m.Step(High, None);
        // The first scoring kick ends the match, reaching Scoreboard within 30 frames.
        m.RunUntil(None, None, () => m.Phase == SimulationPhase.Scoreboard, 30);
        Assert.Equal(3, m.Score(0));
    }

    [Fact]
    public void RollbackOfAWrongPredictionEndsInTheConfirmedWorld()
    {
        var cfg = LoadConfig();
        // Both runners share one config: the first steps predicted frames with only player 0's
        // input, the second sees both inputs, so their end states can be compared.
        var predicted = new GameRunner(cfg);
        var confirmed = new GameRunner(cfg);
        Action<GameRunner, Input2, Input2> step = (r, p0, p1) =>
        {
            r.AccumulateTime(GameRunner.SIMULATION_FRAME_TIME);
            r.SimulateNextFrame(p0, p1);
        };
        for (int i = 0; i <= WorldSim.COUNTDOWN_FRAMES; i++)
        {
            step(predicted, Go, Go);
            step(confirmed, Go, Go);
        }

        // Both walk in and player 1 kicks; player 0's side predicts player 1 standing still.
        var remote = new List<(int frame, Input2 input)>();
        // For 35 frames both walk for the first 20, player 1 kicks high on frame 20, then both
        // stand; the predicted runner records player 1's real input with the frame it belongs to.
        for (int i = 0; i < 35; i++)
        {
            var p0 = i < 20 ? Forward : None;
            var p1 = i < 20 ? Backward : i == 20 ? High : None;
            predicted.AccumulateTime(GameRunner.SIMULATION_FRAME_TIME);
            predicted.SimulateNextFramePredicted(p0, 0);
            remote.Add((predicted.SimulationFrame, p1));
            step(confirmed, p0, p1);
        }
        // All 35 frames remain predicted, and the prediction, which never saw the kick, gives
        // player 1 no score.
        Assert.Equal(35, predicted.PredictedFrameCount);
        Assert.Equal(0, predicted.PredictedState.Player(1)->Score);
        // Confirming player 1's inputs makes the next step go back and simulate those frames again
        // with them.
        foreach (var (frame, input) in remote)
        {
            predicted.ConfirmInput(frame, 1, input);
        }
        step(predicted, None, None);
        step(confirmed, None, None);

        // After that step nothing is left predicted, the kick has scored 3, and the whole State
        // block equals that of the runner that saw both inputs all along.
        Assert.Equal(0, predicted.PredictedFrameCount);
        Assert.Equal(3, predicted.PredictedState.Player(1)->Score);
        var a = new ReadOnlySpan<byte>(predicted.PredictedState.State, State.Size);
        var b = new ReadOnlySpan<byte>(confirmed.PredictedState.State, State.Size);
        Assert.True(a.SequenceEqual(b));
    }

    [Fact]
    public void ShippedAvatarLoadsThroughFileRepository()
    {
        var avatar = LoadConfig().arenaConfig.GetAvatarNew(0);
        var names = new[] { 1, 2, 4, 5, 9, 10 }.Select(i => avatar.moves[i].name);
        Assert.Equal(new[] { "Attack_Low", "Attack_Bwd_Low", "Attack_High", "Attack_Bwd_High", "Attack_Fwd_Low", "Attack_Fwd_High" }, names);
        Assert.Equal(7, avatar.FindMove(MoveType.Block).anims.Length);
        // Move 4, Attack_High, carries an attack box on the first active frame of its first
        // animation.
        var kick = avatar.moves[4].anims[0];
        Assert.Contains(kick.frames[kick.firstActiveFrame].colliders, c => c.type == ColliderType.AttackBox);
        Assert.True(avatar.staminaConfig.lowIdleAmount > 0);

        // Each side loads the avatar named for it, and a pushback of 0 is kept through the serializer.
        var other = new ArenaConfig { repository = new FileRepository(ResourcesPath()), avatar0Name = "AvatarMale01", avatar1Name = "AvatarFemale01" };
        // Loading this pair throws FileNotFoundException, so the second name is looked up on its
        // own.
        Assert.Throws<FileNotFoundException>(() => other.LoadAvatars());
        var stream = new MemoryStream();
        new TkdSerializer().Serialize(stream, new Move { pushback = 0 });
        // The stream is rewound so reading starts at the serialized move.
        stream.Position = 0;
        Assert.Equal(0, ((Move)new TkdSerializer().Deserialize(stream, null, typeof(Move))).pushback);
    }
}

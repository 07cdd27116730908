/*
 * Tests of the AI brain configs in single-player Matches. Play steps a match, answers every phase
 * outside the arena with Go, and in the arena has player 0 idle or walk in and kick while it
 * gathers the names of player 1's attack moves. Against loads the passive config and lets a test
 * change it. It then points BrainConfigSerializer.Deserialize at that object, so the next Match
 * gets the changed config. The constructor points Deserialize back at the loader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using tkd;
using tkd_ai_brain;
using tkd_ai_player;
using Xunit;
using EventType = tkd.State.Arena.EventType;
using Mode = tkd_game.GameConfig.Mode;
using static SimulationTests;

[Collection("Engine")]
public class AiTests
{
    public AiTests()
    {
        // xUnit builds a new instance for each test, so each test starts with the loader as
        // Deserialize even after Against has replaced it.
        BrainConfigSerializer.Deserialize = AvatarBrainConfigLoader.GetBrainConfig;
    }

    /// <summary>
    /// Plays player 0 against the AI for arenaFrames or to the Scoreboard: idle, or walking in and
    /// kicking high every 40 frames. Returns the names of the AI's attacks.
    /// </summary>
    static HashSet<string> Play(Match m, int arenaFrames, bool kick)
    {
        var attacks = new HashSet<string>();
        // n counts only arena frames, so frames spent in other phases do not use up arenaFrames.
        for (int n = 0; n < arenaFrames && m.Phase != SimulationPhase.Scoreboard;)
        {
            if (m.Phase != SimulationPhase.Arena)
            {
                m.Step(Go, None);
                continue;
            }
            // Player 1 always gets None. Player 0 walks Forward while Distance exceeds 1200.
            // Within range, it kicks High when n is a multiple of 40 (0, 40, 80 …) and does
            // nothing on other frames.
            m.Step(!kick ? None : m.Distance > 1200 ? Forward : n % 40 == 0 ? High : None, None);
            // The set keeps each attack name once, however many frames the move plays.
            if (ArenaSim.GetPlayingMoveType(m.W, 1) == MoveType.Attack)
            {
                attacks.Add(ArenaSim.GetPlayingMove(m.W, 1).name);
            }
            n++;
        }
        return attacks;
    }

    static Match Against(Action<BrainConfig> set)
    {
        var config = AvatarBrainConfigLoader.GetPassiveBrainConfig();
        set(config);
        // The lambda ignores the text it is given and returns the same config object.
        BrainConfigSerializer.Deserialize = _ => config;
        return new Match(Mode.SinglePlayer, "Passive"); // its text is read, then set's config is given
    }

    [Fact]
    public void SinglePlayerMatchExtremeScoresAndPassiveNeverAttacks()
    {
        var extreme = new Match(Mode.SinglePlayer, "Extreme");
        // Player 0 never moves, so the Extreme AI must do all the scoring.
        Play(extreme, 4 * ArenaSim.ARENA_FRAMES, false);
        Assert.Equal(SimulationPhase.Scoreboard, extreme.Phase);
        Assert.True(extreme.Score(1) > 0);
        Assert.Equal(0, extreme.Score(0));

        var passive = new Match(Mode.SinglePlayer, "Passive");
        // Here player 0 kicks, so the passive AI gets chances to hit back and still plays no
        // attack.
        Assert.Empty(Play(passive, 4 * ArenaSim.ARENA_FRAMES, true));
        Assert.Equal(SimulationPhase.Scoreboard, passive.Phase);
        Assert.False(passive.Raised(EventType.AttackStarted, 1));
        Assert.True(passive.Score(0) > 0);
    }

    /// <summary>
    /// The config is the one that the named text resource holds.
    /// </summary>
    [Fact]
    public void TheConfigIsReadFromTheNamedTextResource()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "Boss.txt"), "Extreme");
        var config = AvatarBrainConfigLoader.Load(new TextResourceFileRepository(folder + Path.DirectorySeparatorChar), "Boss");
        Directory.Delete(folder, true);
        Assert.Equal(AvatarBrainConfigLoader.GetExtremeBrainConfig().ChanceBlock.Value, config.ChanceBlock.Value);
    }

    [Fact]
    public void PresetChancesSwitchBlockingAndTheAttackType()
    {
        // ChanceBlock 0 lets player 0's kicks land, and 100 turns every one into a block; the
        // events are read for player 0, the attacker.
        var open = Against(c => c.ChanceBlock = new behavior.Chance { Value = 0 });
        Play(open, 1200, true);
        Assert.True(open.Raised(EventType.AttackHit, 0));
        Assert.False(open.Raised(EventType.AttackBlocked, 0));

        var guarded = Against(c => c.ChanceBlock = new behavior.Chance { Value = 100 });
        Play(guarded, 1200, true);
        Assert.True(guarded.Raised(EventType.AttackBlocked, 0));
        Assert.False(guarded.Raised(EventType.AttackHit, 0));

        // High or low, standing or moving, and a moving attack forward or backward.
        foreach (var (high, moving, forward, name) in new[] { (100u, 0u, 0u, "Attack_High"), (0u, 100u, 100u, "Attack_Fwd_Low"), (100u, 100u, 0u, "Attack_Bwd_High") })
        {
            var m = Against(c =>
            {
                c.ChanceAttack = new behavior.Chance { Value = 100 };
                c.AttackType = new BrainConfig.AttackChance { AttackHighChance = new behavior.Chance { Value = high }, MovingAttackChance = new behavior.Chance { Value = moving }, ForwardAttackChance = new behavior.Chance { Value = forward } };
            });
            // Exactly one attack name is expected. For example, high 0, moving 100 and forward 100
            // give only Attack_Fwd_Low.
            Assert.Equal(new[] { name }, Play(m, 600, false));
            Assert.True(m.Score(1) > 0);
        }
    }
}

using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Services;
using Xunit;

/// <summary>
/// Two devices play a multiplayer fight through the game's own flow against the lobby service
/// stand-in and its relay.
/// </summary>
[Collection("LobbyService")]
public class MultiFightTests : IDisposable
{
    private readonly LobbyService service = new LobbyService();
    private readonly dynamic[] devices = { LobbyDevice.Load("Ann", "FightDevice"), LobbyDevice.Load("Bob", "FightDevice") };

    public MultiFightTests()
    {
        service.Start();
    }

    public void Dispose()
    {
        foreach (dynamic device in devices)
        {
            device.Close();
        }
        service.Stop();
    }

    /// <summary>
    /// Both runners go from Multi through matchmaking and PreGame into the networked fight, Ann
    /// kicking and Bob walking in, at 3 frames a step; when either game stalls the host waits
    /// for the relay.
    /// </summary>
    private void PlayUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 60, "timed out");
            devices[0].Play(0.05f, true);
            devices[1].Play(0.05f, false);
            Thread.Sleep(devices.Any(d => (bool)d.Stalling) ? 20 : 1);
        }
    }

    [Fact]
    public void TwoRunnersAfterMatchmakingEndTheFightWithTheSameScores()
    {
        devices[0].Multi("Ann");
        devices[1].Multi("Bob");
        PlayUntil(() => devices[0].Scores != null && devices[1].Scores != null);
        Assert.Equal((string)devices[0].Scores, (string)devices[1].Scores);
        dynamic ann = devices[0].Saved, bob = devices[1].Saved;
        Assert.Equal(((int)ann.wonMultiPlayer, (int)ann.lostMultiPlayer), ((int)bob.lostMultiPlayer, (int)bob.wonMultiPlayer));
        Assert.Equal(1, (int)ann.playedMultiPlayer);
    }

    /// <summary>
    /// Bob's device goes away mid-fight: Ann's game stalls while the relay still answers her, so
    /// after the wait the connection is lost on his side and she wins by walkover.
    /// </summary>
    [Fact]
    public void AnOpponentWhoLeavesMidFightGivesAWalkover()
    {
        devices[0].Multi("Ann");
        devices[1].Multi("Bob");
        PlayUntil(() => devices[0].Phase == "Arena" && devices[1].Phase == "Arena");
        devices[1].Close();
        for (int n = 0; !devices[0].ConfirmDisconnected(); n++)
        {
            Assert.True(n < 400, "the lost connection was not noticed");
            devices[0].Play(0.1f, true);
            Thread.Sleep(5);
        }
        Assert.Contains("X", (string)devices[0].Scores);
        Assert.Equal(1, (int)devices[0].Saved.wonMultiPlayer);
    }
}

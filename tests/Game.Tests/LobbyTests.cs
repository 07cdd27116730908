/*
 * Tests of ServiceClient2 and ServiceMatchmaking against a LobbyService started for each test and
 * stopped in Dispose, after every loaded device is closed. Devices come from LobbyDevice.Load,
 * each in a load context of its own, and are reached through dynamic. Until runs frames on the
 * given devices until a condition holds, with a 10 s limit. SignedIn loads a device and waits for
 * it to sign in while other devices keep running. UsersInQueue asks a device for fresh statistics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Services;
using Xunit;

/// <summary>
/// ServiceClient2 and ServiceMatchmaking against the lobby service stand-in on 127.0.0.1:10100, each player a
/// LobbyDevice of its own.
/// </summary>
[Collection("LobbyService")]
public class LobbyTests : IDisposable
{
    private readonly LobbyService service = new LobbyService();
    private readonly List<object> loaded = new List<object>();

    public LobbyTests()
    {
        service.Start();
    }

    public void Dispose()
    {
        // Devices are closed before the service stops, so their links shut down while the service
        // still runs.
        foreach (dynamic device in loaded)
        {
            device.Close();
        }
        service.Stop();
    }

    private dynamic Load(string name, string type = nameof(LobbyDevice))
    {
        // Each call gets a fresh context, with its own singleton and engine loop.
        object device = LobbyDevice.Load(name, type);
        loaded.Add(device);
        return device;
    }

    /// <summary>
    /// Runs frames of the devices until done, for at most 10 s.
    /// </summary>
    private static void Until(Func<bool> done, params object[] devices)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.ElapsedMilliseconds < 10000, "timed out");
            foreach (dynamic device in devices)
            {
                device.Frame();
            }
            // The short sleep keeps the loop from spinning between frames.
            Thread.Sleep(2);
        }
    }

    private dynamic SignedIn(string name, params object[] others)
    {
        object device = Load(name);
        ((dynamic)device).SignIn(name);
        // The earlier devices keep running frames while the new one signs in.
        Until(() => ((dynamic)device).Client.IsAuthenticated, others.Append(device).ToArray());
        return device;
    }

    private static int UsersInQueue(object device)
    {
        dynamic d = device;
        // Clearing first makes the wait below see a new answer, not an old one.
        d.Statistics = null;
        d.Client.RequestStatisticsUpdate();
        Until(() => d.Statistics != null, device);
        return d.Statistics.UsersInQueue;
    }

    [Fact]
    public void SignInThenNewsNoticesStatisticsAndFeedback()
    {
        dynamic ann = Load("Ann");
        object[] devices = { ann };
        // An empty name is refused with an error, and the client stays signed out.
        ann.SignIn("");
        Until(() => ann.SignInError != null, devices);
        Assert.Equal("A user name is needed", ann.SignInError);
        Assert.False(ann.Client.IsAuthenticated);

        ann.SignIn("Ann");
        Until(() => ann.Client.IsAuthenticated, devices);
        Assert.NotEqual(Guid.Empty, (Guid)ann.Client.AccountId);
        ann.Client.RequestNewsUpdate();
        ann.Client.RequestNoticeUpdate();
        ann.Client.RequestStatisticsUpdate();
        ann.Client.SubmitFeedback("bug", "Stuck", "The timer stopped");
        // Feedback is counted on the service itself, since the client gets no reply for it.
        Until(() => ann.News != null && ann.Notices != null && ann.Statistics != null && service.Feedback.Length == 1, devices);
        Assert.Equal("Ranked season open", ann.News[0].Title);
        Assert.Single(ann.Notices);
        // Only Ann is signed in, so one user is online.
        Assert.Equal(1, ann.Statistics.UsersOnline);
        Assert.Equal(("Ann", "Stuck"), (service.Feedback[0].Username, service.Feedback[0].Header));
    }

    /// <summary>
    /// A write to a service that dropped the connection stops the client and says why.
    /// </summary>
    [Fact]
    public void AClientWhoseServiceDroppedTheConnectionStopsWithAnError()
    {
        // Port 0 lets the system pick a free port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        NorteNor.ServiceClient client = new NorteNor.ServiceClient { TypeModel = new ZalmeVex() };
        client.Start((IPEndPoint)listener.LocalEndpoint);
        using (Socket accepted = listener.AcceptSocket())
        {
            accepted.LingerState = new LingerOption(true, 0); // closes with a reset
        }
        listener.Stop();
        Stopwatch clock = Stopwatch.StartNew();
        while (client.Error == null)
        {
            Assert.True(clock.ElapsedMilliseconds < 10000, "no error");
            // The client keeps sending until a write finds the reset connection and sets Error.
            client.Send(new NorteNor.KeepAlive());
            Thread.Sleep(10);
        }
        Assert.False(client.Running);
    }

    [Fact]
    public void FriendInviteAcceptedShowsInBothListsAndWhisperArrives()
    {
        dynamic ann = SignedIn("Ann");
        dynamic bob = SignedIn("Bob", (object)ann);
        object[] devices = { ann, bob };
        ann.Client.FriendInvite("Bob");
        Until(() => bob.Client.FriendListInvites.Invites != null, devices);
        Assert.Equal("Ann", bob.Client.FriendListInvites.Invites[0].Username);

        bob.Client.FriendInviteAccept("Ann");
        // Waiting for the status version to match the list version makes FriendsStatus line up
        // with the list checked below.
        Until(() => ann.Client.FriendList.Friends != null && bob.Client.FriendList.Friends != null
            && ann.Client.FriendListStatus.Version == ann.Client.FriendList.Version, devices);
        Assert.Equal(new[] { "Bob" }, (string[])ann.Client.FriendList.Friends);
        Assert.Equal(new[] { "Ann" }, (string[])bob.Client.FriendList.Friends);
        Assert.Equal("OnlineInMenus", ann.Client.FriendListStatus.FriendsStatus[0].ToString());

        ann.Client.SendWhisper("Bob", "Good fight");
        Until(() => bob.Client.LastWhisperUsername == "Ann", devices);
    }

    [Fact]
    public void RankedMatchmakingBringsTwoPlayersIntoOneGameThroughTheRelay()
    {
        dynamic ann = SignedIn("Ann");
        dynamic bob = SignedIn("Bob", (object)ann);
        object[] devices = { ann, bob };
        ann.Matchmake();
        bob.Matchmake();
        Until(() => ann.Result != null && bob.Result != null, devices);
        dynamic a = ann.Result, b = bob.Result;
        Assert.Equal("GameFound", a.GetType().Name);
        Assert.Equal("GameFound", b.GetType().Name);
        Assert.Equal((Guid)a.RemotePeerId, (Guid)b.RemotePeerId);
        // The numbers are sorted, so the test does not depend on which player got 0.
        Assert.Equal(new[] { 0, 1 }, new[] { (int)a.LocalPlayerNumber, (int)b.LocalPlayerNumber }.OrderBy(n => n));
        Assert.Equal((Guid)ann.Client.AccountId, (Guid)a.LocalPeerId);
        // Each result's Players is indexed by player number, so Bob sits at his own
        // LocalPlayerNumber.
        Assert.Equal("Bob", b.Players[b.LocalPlayerNumber].Name);
        Assert.StartsWith("127.0.0.1:", (string)a.LobbyGameRunning.PublicEndPoint);

        ann.Client.SendLobbyChat("Good luck");
        Until(() => bob.LobbyChat == "Ann: Good luck", devices);
    }

    [Fact]
    public void SearchEndsWithoutAGameWhenSignedOutOrCancelled()
    {
        dynamic ann = Load("Ann");
        object[] devices = { ann };
        ann.Matchmake();
        Until(() => ann.Result != null, devices);
        // Ann has not signed in, so the search ends with this message.
        Assert.Equal("Could not sign in", ann.Result.Message);

        ann.SignIn("Ann");
        Until(() => ann.Client.IsAuthenticated, devices);
        // Result is cleared so the next waits see only the new search's outcome.
        ann.Result = null;
        ann.Matchmake();
        Until(() => UsersInQueue((object)ann) == 1, devices);
        ann.MatchmakeAgain(); // refused to the second caller alone
        // This is asserted without running a frame, so the refusal arrives during the call.
        Assert.EndsWith("CODE_048", (string)ann.SecondResult.Message);
        Assert.Null(ann.Result);
        ann.Matchmaking.Cancel();
        Until(() => ann.Result != null, devices);
        Assert.Equal("UserCancel", ann.Result.GetType().Name);
        Assert.Equal(0, UsersInQueue((object)ann));

        // Cancelled while it signs in again: the search never starts.
        ann.Result = null;
        ann.Matchmake();
        ann.Matchmaking.Cancel();
        // Cancel sets the result at once, before any frame runs.
        Assert.Equal("UserCancel", ann.Result.GetType().Name);
        int frames = 0;
        // More than 10 frames after sign-in give a search that should not start time to show in
        // the queue.
        Until(() => ann.Client.IsAuthenticated && ++frames > 10, devices);
        Assert.Equal(0, UsersInQueue((object)ann));
    }

    /// <summary>
    /// A player who signed in through Multi renames on ViewChangeName and signs in again under the
    /// new name to the same lobby account; a name whose id another account holds is refused there,
    /// and the old name stays.
    /// </summary>
    [Fact]
    public void ARenameKeepsTheLobbyAccountAndATakenNameIsRefused()
    {
        // A FightDevice runs the game's own Multi flow and rename screen.
        dynamic ann = Load("Ann", "FightDevice");
        object[] devices = { ann };
        ann.Multi("Ann");
        Until(() => ann.Client.IsAuthenticated, devices);
        Guid account = ann.Client.AccountId;
        ann.Rename("Jin");
        Until(() => ann.AtHome, devices);
        Assert.Equal("Jin", (string)ann.Saved.name);
        // Dropping the auth state makes the next Multi sign in again.
        ann.Client.DestroyAuthState();
        ann.Multi("Jin");
        Until(() => ann.Client.IsAuthenticated, devices);
        Assert.Equal(account, (Guid)ann.Client.AccountId);

        // Kim signs in under the name id Ann's device would make for "Kim", so another account
        // already holds that id.
        dynamic kim = SignedIn((string)ann.NameId("Kim"), (object)ann);
        ann.Rename("Kim");
        Until(() => ann.NameStatus.Contains("taken"), devices.Append((object)kim).ToArray());
        Assert.Equal("Jin", (string)ann.Saved.name);
        Assert.False(ann.AtHome);
    }
}

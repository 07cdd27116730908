using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using fenvibex.net;
using tkd;
using Xunit;
using Mode = tkd_game.GameConfig.Mode;
using static SimulationTests;

public unsafe class NetworkTests
{
    /// <summary>
    /// Two MultiPlayer games, as the front end builds them after matchmaking, each recording its
    /// confirmed worlds (phase, frame, positions, stamina, scores) in order.
    /// </summary>
    internal class NetMatch
    {
        public readonly tkd_game.Game[] Games = new tkd_game.Game[2];
        public readonly List<string>[] Confirmed = { new List<string>(), new List<string>() };

        public NetMatch(Guid lobby, Guid account0, Guid account1, IPEndPoint relay0, IPEndPoint relay1)
        {
            IPEndPoint[] relay = { relay0, relay1 };
            Guid[] accounts = { account0, account1 };
            for (int i = 0; i < 2; i++)
            {
                var confirmed = Confirmed[i];
                Games[i] = new tkd_game.Game(new tkd_game.GameConfig { mode = Mode.MultiPlayer, repository = new FileRepository(ResourcesPath()) },
                    accounts[i], lobby, new IPEndPoint(IPAddress.Loopback, 0), relay[i], i);
                Games[i].StateConfirmedCallback = w => confirmed.Add(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                    w.State->PhaseSimulated, w.Arena()->Frame, (int)w.Player(0)->Position.x, (int)w.Player(1)->Position.x,
                    w.Player(0)->Stamina, w.Player(1)->Stamina, w.Player(0)->Score, w.Player(1)->Score, w.Arena()->Round));
            }
        }

        /// <summary>
        /// Updates both games until each has confirmed the given number of frames: both ask for the
        /// countdown; in the arena player 1 walks in at once while player 0 waits a second, then
        /// player 0 walks in and kicks high while player 1 blocks.
        /// </summary>
        public void Play(int frames)
        {
            for (int n = 0; Confirmed[0].Count < frames || Confirmed[1].Count < frames; n++)
            {
                Assert.True(n < frames * 20, "the games stopped confirming frames");
                foreach (var game in Games)
                {
                    World w = game.PredictedState;
                    int frame = w.State->PhaseSimulated == SimulationPhase.Arena ? w.Arena()->Frame : -1;
                    var input = frame < 0 ? Go : game.LocalPlayerIndex == 0
                        ? (frame < 60 ? None : frame % 60 < 40 ? Forward : High)
                        : (frame < 60 || frame % 60 < 30 ? Backward : Block);
                    game.Update(GameRunner.SIMULATION_FRAME_TIME, input);
                }
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Both sides confirmed the same worlds, in which player 1 walked in first and player 0
        /// later, so each side saw the other's inputs, and neither reported an arena frame
        /// confirmed twice with different values.
        /// </summary>
        public void AssertSameWorlds(int frames)
        {
            foreach (var side in Confirmed)
                Assert.All(side.Where(c => c.StartsWith("Arena ")).GroupBy(c => c.Split(' ')[1] + " " + c.Split(' ')[8]), frame => Assert.Single(frame.Distinct()));
            Assert.Equal(Confirmed[0].GetRange(0, frames), Confirmed[1].GetRange(0, frames));
            string[] second = Confirmed[0].Find(c => c.StartsWith("Arena 60 ")).Split(' ');
            Assert.True(int.Parse(second[2]) == -START && int.Parse(second[3]) < START, string.Join(" ", second));
            string[] last = Confirmed[0][frames - 1].Split(' ');
            Assert.True(int.Parse(last[2]) > -START, Confirmed[0][frames - 1]);
        }

        const int START = WorldSim.START_POS;
    }

    static readonly Input2 Backward = new Input2 { ButtonBackward = true };
    static readonly Input2 Block = new Input2 { ButtonBlock = true };

    /// <summary>
    /// Passes one player's datagrams to the relay and the relay's back, losing every fifth one
    /// on the way back.
    /// </summary>
    sealed class LossyLink
    {
        readonly Socket _player = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        readonly Socket _relay = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        readonly Thread _thread;
        volatile bool _running = true;

        public LossyLink(IPEndPoint relay)
        {
            _player.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            _relay.Connect(relay);
            _thread = new Thread(() =>
            {
                byte[] buffer = new byte[2048];
                EndPoint player = new IPEndPoint(IPAddress.Any, 0);
                for (int back = 0; _running;)
                {
                    if (_player.Poll(1000, SelectMode.SelectRead))
                        _relay.Send(buffer, _player.ReceiveFrom(buffer, ref player), SocketFlags.None);
                    if (_relay.Poll(1000, SelectMode.SelectRead) && _relay.Receive(buffer) is int size && ++back % 5 != 0)
                        _player.SendTo(buffer, size, SocketFlags.None, player);
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public IPEndPoint EndPoint => (IPEndPoint)_player.LocalEndPoint;

        public void Stop()
        {
            _running = false;
            _thread.Join();
            _player.Close();
            _relay.Close();
        }
    }

    /// <summary>
    /// A third of one player's packets are lost on the way to the relay, and on the way back a
    /// third (the relay's loss simulation reaches the player too) and every fifth: the
    /// transport's resends still bring both sides to the same worlds.
    /// </summary>
    [Fact]
    public void TwoGamesThroughTheRelayConfirmTheSameWorldsUnderLoss()
    {
        Guid lobby = Guid.NewGuid(), a = Guid.NewGuid(), b = Guid.NewGuid();
        var relay = new Services.Relay(lobby, a, b);
        var link = new LossyLink(relay.EndPoint);
        relay.Player(0).SetLossSimulation(30);
        try
        {
            var match = new NetMatch(lobby, a, b, link.EndPoint, relay.EndPoint);
            match.Play(400);
            match.AssertSameWorlds(400);
        }
        finally
        {
            link.Stop();
            relay.Stop();
        }
    }

    /// <summary>
    /// A peer whose datagrams stay in a list, for the test to deliver or lose.
    /// </summary>
    sealed class MemoryPeer : PeerBase
    {
        public readonly List<ByteStream> Sent = new List<ByteStream>();

        public MemoryPeer() : base(() => 0) { SendRate = 0; }

        protected override void SendBufferOnSocket(Connection connection, ByteStream buffer) => Sent.Add(buffer.Duplicate());

        public ByteStream Datagram(int index, int skip)
        {
            ByteStream datagram = Sent[index];
            datagram.Size = datagram.Position;
            datagram.Position = skip;
            return datagram;
        }
    }

    /// <summary>
    /// After 800 lost packets the receiver's list of missing ones overflows its packet: the count
    /// says what was written, so a message packed behind the list still arrives.
    /// </summary>
    [Fact]
    public void AMessageBehindAnOverflowingMissingListArrives()
    {
        new fenvibex.net.simple.Client(); // registers the default message types, as the program does
        Guid idA = Guid.NewGuid(), idB = Guid.NewGuid();
        IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, 1);
        MemoryPeer a = new MemoryPeer(), b = new MemoryPeer();
        a.Bind(idA, endPoint, new Connection(a, idB));
        b.Bind(idB, endPoint, new Connection(b, idA));
        Connection toB = a.Connect(idB, endPoint);
        for (int i = 0; i <= 800; i++) a.Send();
        b.OnPacketReceived(a.Datagram(800, 16), endPoint); // past the receiver's id, as the relay reads it
        b.Connections.Single().Send(new NetMessage_Hello());
        b.Send();
        a.OnPacketReceived(b.Datagram(0, 0), endPoint);
        List<NetMessage> messages;
        Assert.True(toB.Recv(out messages));
        Assert.IsType<NetMessage_Hello>(Assert.Single(messages));
    }

    /// <summary>
    /// A datagram from a known peer whose message can't be read is dropped, and the next one is
    /// read.
    /// </summary>
    [Fact]
    public void AGarbledDatagramIsDroppedAndTheNextIsRead()
    {
        new fenvibex.net.simple.Client();
        Guid idA = Guid.NewGuid(), idB = Guid.NewGuid();
        PeerSocket peer = new PeerSocket(() => 0) { SetConnectionResetFlag = false };
        peer.Bind(idB, new IPEndPoint(IPAddress.Loopback, 0), new Connection(peer, idA));
        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
        {
            Connection from;
            foreach (byte id in new byte[] { 200, 3 }) // no such message, then a hello
            {
                socket.SendTo(idA.ToByteArray().Concat(new byte[] { 0, 0, 0, 0, 1, 0, 0, id }).ToArray(), peer.EndPoint);
                Assert.Equal(id == 3, peer.Poll(1000000, out from));
            }
            List<NetMessage> messages;
            Assert.True(peer.Connections.Single().Recv(out messages));
            Assert.IsType<NetMessage_Hello>(Assert.Single(messages));
        }
        peer.Close();
    }
}

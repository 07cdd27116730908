// Stand-in for the game's match relay server: one lobby, two players, over fenvibex.net's reliable UDP.
// Each client packet starts with the relay's id (the lobby id) and then the client's own id; the relay
// answers with its own id only. Every NetMessage_TkdInput of one player is forwarded to the other.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using fenvibex.net;

namespace Services
{
    public class Relay : PeerBase
    {
        const int SilenceTimeout = 30000;
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        readonly Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        readonly Connection[] _players;
        readonly Thread _thread;
        volatile bool _running = true;

        static Relay()
        {
            new fenvibex.net.simple.Client(); // registers the message types once per process, as the game does
        }

        public Relay(Guid lobbyId, Guid accountA, Guid accountB) : base(() => Clock.ElapsedMilliseconds)
        {
            _players = new[] { new Connection(this, accountA), new Connection(this, accountB) };
            EndPoint = new IPEndPoint(IPAddress.Loopback, 0);
            Bind(lobbyId, EndPoint, _players);
            _socket.Bind(EndPoint);
            EndPoint = (IPEndPoint)_socket.LocalEndPoint;
            _thread = new Thread(Loop) { IsBackground = true, Name = "Relay " + lobbyId };
            _thread.Start();
        }

        public IPEndPoint EndPoint { get; private set; }

        public bool Running => _running;

        public Connection Player(int number) => _players[number];

        public void Stop()
        {
            _running = false;
            _thread.Join();
        }

        protected override void SendBufferOnSocket(Connection connection, ByteStream sendBuffer)
        {
            _socket.SendTo(sendBuffer.Data, 0, sendBuffer.Position, SocketFlags.None, connection.EndPoint);
        }

        void Loop()
        {
            ByteStream stream = new ByteStream();
            long lastPacket = GetTime();
            while (_running && GetTime() - lastPacket < SilenceTimeout)
            {
                while (_socket.Poll(1000, SelectMode.SelectRead))
                {
                    stream.Reset(1200);
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    stream.Size = _socket.ReceiveFrom(stream.Data, 0, stream.Data.Length, SocketFlags.None, ref remote);
                    if (stream.Size >= 32 && stream.ReadGuid() == Id)
                    {
                        OnPacketReceived(stream, (IPEndPoint)remote);
                        lastPacket = GetTime();
                    }
                }
                for (int p = 0; p < _players.Length; ++p)
                {
                    List<NetMessage> messages;
                    while (_players[p].Recv(true, out messages))
                    {
                        foreach (NetMessage message in messages)
                        {
                            if (message is NetMessage_TkdInput)
                            {
                                _players[1 - p].Send(message);
                            }
                            else if (message is NetMessage_Disconnect)
                            {
                                _running = false;
                            }
                        }
                    }
                }
                Send();
            }
            Close();
            _socket.Close();
            _running = false;
        }
    }
}

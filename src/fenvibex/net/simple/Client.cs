/*
 * Runs a client of one server over a PeerSocket, timed by a stopwatch started in the constructor.
 * Connect binds the socket and sends a hello to the server. Poll must be called repeatedly: it
 * keeps the latest connection-status message for HasConnection and passes every other message to
 * OnMessage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Diagnostics;

namespace fenvibex.net.simple
{
    public class Client
    {
        /// <summary>
        /// Static, so the default message types are registered once per process, by the first
        /// Client built.
        /// </summary>
        static bool _registered = false;
        public event Action<NetMessage> OnMessage;
        public long Ping { get { return _server.RoundTripTime; } }
        public DateTime LastRecv { get { return _server.LastRecv; } }
        PeerSocket _peer;
        Connection _server;
        Stopwatch _networkTimer;
        NetMessage_ConnectionStatus _status;

        public Client()
        {
            if (!_registered)
            {
                _registered = true;
                NetMessage.RegisterDefaultTypes();
            }

            _networkTimer = new Stopwatch();
            _networkTimer.Start();
            // The socket reads time as milliseconds since this client was created.
            _peer = new PeerSocket(() => _networkTimer.ElapsedMilliseconds);
        }
        public void Connect(Guid localPeerId, Guid remotePeerId, IPEndPoint localAddress, IPEndPoint serverAddress)
        {
            _peer.SetConnectionResetFlag = false;
            _peer.Bind(localPeerId, localAddress, new[] {
				new Connection(_peer, remotePeerId),
			});
            _server = _peer.Connect(remotePeerId, serverAddress);
 
            _server.Send(new NetMessage_Hello());
        }
        /// <summary>
        /// With no status yet, or a player index past the array, this returns true; otherwise any
        /// nonzero stalling count means false.
        /// </summary>
        public bool HasConnection(int player)
        {
            if (_status == null || _status.Stalling == null || player >= _status.Stalling.Length)
                return true;
            return _status.Stalling[player] == 0;
        }
        public void Send(NetMessage msg)
        {
            _peer.SendAll(msg);
        }
        public void Poll(bool inorder)
        {
            Connection from;
            while (_peer.Poll(0, out from))
            {
                List<NetMessage> msgs;
                while (from.Recv(inorder, out msgs))
                {
                    foreach (var m in msgs)
                    {
                        if (m is NetMessage_ConnectionStatus)
                        {
                            _status = m as NetMessage_ConnectionStatus;
                        }
                        else
                        {
                            OnMessage(m);
                        }
                    }
                }
            }
            // Called once per Poll, after all received messages are handled.
            _peer.Send();
        }

    }
}
